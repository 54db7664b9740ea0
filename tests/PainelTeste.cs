/*
 * Tests for the truck dashboard, the speed text, the sky date display, exhaust smoke and ground
 * dust. Each test runs by advancing frames with Quadros over a Drivetrain whose velo and rpm it
 * sets. Speeds are written in km/h and divided by 3.6 to get velo.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PainelTeste : Cena
{
	[Theory]
	[InlineData(typeof(ControlaPainelDORVENIX))]
	[InlineData(typeof(ControlaPainelNovo))]
	public void J12_PainelMostraPonteirosSetasLuzesECombustivel(System.Type tipo)
	{
		// Both panel types share the same field names, so the panel is handled as dynamic, and
		// expectations differ only where novo is true.
		bool novo = tipo == typeof(ControlaPainelNovo);
		var caminhao = Obj("Caminhao");
		var motor = caminhao.AddComponent<Drivetrain>();
		var tanque = Novo<FuelTank>();
		tanque._currentFuel = 60;
		// Needles, arrows, lights and the fuel icon are plain objects whose rotation or active
		// state the assertions read; only the horn starts inactive.
		dynamic painel = Obj("Painel", caminhao).AddComponent(tipo);
		GameObject velocimetro = Obj(), giro = Obj(), dir = Obj(), esq = Obj(), icone = Obj();
		(painel.cuboPonteiroVel, painel.cuboPonteiroGiro, painel.iconeFuel) = (velocimetro, giro, icone);
		(painel.maxRotVel, painel.minRotGiroDesligado, painel.minRotGiroLigado, painel.maxRotGiro) = (100f, 5f, 10f, 110f);
		(painel.setaDir, painel.setaEsq) = (new[] { dir }, new[] { esq });
		(painel.luzEstac, painel.luzFreioMotor, painel.luzAlta, painel.buzina) = (Obj(), Obj(), Obj(), Obj("Buzina", null, false));
		painel.materialFuel = new Material();
		// 65 km/h and 1250 rpm put the speed needle at 50 degrees and the rev needle at 60.
		motor.velo = 65 / 3.6f;
		motor.rpm = 1250;
		Quadros();
		Assert.Equal(50, velocimetro.transform.localRotation.eulerAngles.z, 3);
		Assert.Equal(60, giro.transform.localRotation.eulerAngles.z, 3);
		// At 156 km/h the new panel caps the needle at maxRotVel 100, while the older one turns on
		// to 120. At 100 rpm the new panel rests the rev needle at minRotGiroDesligado 5.
		motor.velo = 156 / 3.6f;
		motor.rpm = 100;
		Quadros();
		Assert.Equal(novo ? 100 : 120, velocimetro.transform.localRotation.eulerAngles.z, 3);
		Assert.Equal(novo ? 5 : 14, giro.transform.localRotation.eulerAngles.z, 3);

		// Sets statusSetas and records two 0.31 s frames, writing D or E for each lit arrow.
		// Status 1 blinks the right arrow, 2 the left, 3 neither, and 4 both on the new panel
		// only.
		string Setas(int status)
		{
			painel.statusSetas = status;
			string fases = "";
			for (int i = 0; i < 2; i++)
			{
				Quadros(1, 0.31f);
				fases += (dir.activeSelf ? "D" : "-") + (esq.activeSelf ? "E" : "-");
			}
			return fases;
		}
		Assert.Equal("--D-", Setas(1));
		Assert.Equal("---E", Setas(2));
		Assert.Equal("----", Setas(3));
		Assert.Equal(novo ? "--DE" : "----", Setas(4));

		painel.LigaLuz();
		painel.Buzina(true);
		painel.DesligaEstac();
		Assert.True(painel.luzAlta.activeSelf && painel.buzina.activeSelf && !painel.luzEstac.activeSelf);
		// With 60 fuel the gauge material's "_Progress" is 0.1.
		Assert.Equal(0.1f, painel.materialFuel.GetFloat("_Progress"));
		var icones = new System.Collections.Generic.HashSet<bool>();
		// Over four 0.31 s frames the low-fuel icon takes both states, so the set holds two
		// entries. With 300 fuel the icon is lit after three frames.
		for (int i = 0; i < 4; i++, Quadros(1, 0.31f)) icones.Add(icone.activeSelf);
		Assert.Equal(2, icones.Count);
		tanque._currentFuel = 300;
		Quadros(3);
		Assert.True(icone.activeSelf);
	}

	[Fact]
	public void J13_TextoMostraAVelocidadeEmKmPorHora()
	{
		var texto = Novo<Text>();
		Novo<TextoVelocidade>().meuTexto = texto;
		Quadros();
		// velo 25 m/s times 3.6 reads as "90 Km/h" after two frames.
		Novo<Drivetrain>().velo = 25;
		Quadros(2);
		Assert.Equal("90 Km/h", texto.text);
	}

	[Theory]
	[InlineData("", "Dia 3/7/2020 - 14:30")]
	[InlineData("Ing", "Day 7/3/2020 - 14:30")]
	public void J14_DataEHoraDoCeuNaLinguaSalva(string lingua, string esperado)
	{
		PlayerPrefs.SetString("mLinguagem", lingua);
		// The format follows "mLinguagem": empty gives day/month with "Dia", and "Ing" gives
		// month/day with "Day". Hour 14.5 prints as 14:30.
		var ceu = Novo<TOD_Sky>().Cycle;
		(ceu.Hour, ceu.Day, ceu.Month, ceu.Year) = (14.5f, 3, 7, 2020);
		var texto = Novo<Text>();
		texto.gameObject.AddComponent<DataHoraJogo>();
		Quadros();
		Assert.Equal(esperado, texto.text);
	}

	[Fact]
	public void J15_FumacaPeloGiroEPoeiraSoForaDoAsfalto()
	{
		var motor = Novo<Drivetrain>();
		motor.rpm = 1200;
		motor.velo = 65 / 3.6f;
		// At 1200 rpm and 65 km/h the exhaust gets start speed 3 and emission rate 20.
		var fumaca = Novo<nSmokeDorvenix>();
		fumaca.exhaust = Novo<ParticleSystem>();
		var chao = Novo<Collider>("Chao");
		chao.size = new Vector3(10, 1, 10);
		var poeira = Novo<ControlePoeira>();
		// The dust emitter stands one unit above a 10 by 10 ground collider, and that collider's
		// material decides the dust behaviour.
		poeira.transform.position = Vector3.up;
		(poeira.materialAsfalto, poeira.materialOffRoad) = (new PhysicMaterial(), new PhysicMaterial());
		poeira.particulaPoeira = Novo<ParticleSystem>();
		chao.sharedMaterial = poeira.materialOffRoad;
		// On off-road ground the dust gets speed 1.5 and emission rate 20.
		Quadros(30);
		Assert.Equal((3f, 20f), (fumaca.exhaust.startSpeed, fumaca.exhaust.emissionRate));
		Assert.Equal(1.5f, poeira.particulaPoeira.startSpeed, 4);
		Assert.Equal(20f, poeira.particulaPoeira.emissionRate, 4);

		// On asphalt, the dust values the test sets are left untouched after 30 frames.
		chao.sharedMaterial = poeira.materialAsfalto;
		(poeira.particulaPoeira.startSpeed, poeira.particulaPoeira.emissionRate) = (5, 10);
		Quadros(30);
		Assert.Equal((5f, 10f), (poeira.particulaPoeira.startSpeed, poeira.particulaPoeira.emissionRate));
	}
}

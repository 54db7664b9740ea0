/*
 * Freight tests for cargo attachment, the trailer swap, the route line, the ad reward and map
 * points. Each builds the trailer or truck hierarchy, steps a frame or two so the scripts register
 * with each other, and checks parents, masses and the fields they write into Fretes,
 * LigaLocalEntrega, ControlaMapa and the prefs. Some objects, such as PosQuintaRoda, are created
 * by name and never handed to a script, so those names are part of the setup.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class FreteTeste : Cena
{
	[Fact]
	public void J28_CargaEncaixaNaCarretaPesaELigaOLocalDeEntrega()
	{
		var fretes = Novo<Fretes>();
		var liga = Novo<LigaLocalEntrega>();
		liga.localEntrega = Obj("LocalEntrega", null, false);
		var carreta = Obj("Carreta");
		carreta.transform.position = new Vector3(0, 1, -8);
		var pesoCarreta = carreta.AddComponent<Rigidbody>();
		var eixos = carreta.AddComponent<EnviaObjPontoCarroceria>();
		eixos.posicaoEixo = Obj("EixoTras", carreta);
		var ponto = Obj("PontoCargaVisivel", carreta).transform;
		ponto.localPosition = new Vector3(0, 1.5f, 2);
		ponto.localRotation = Quaternion.Euler(0, 90, 0);
		var carga = Novo<PosicionaCargaVisivel>("Carga");
		// After two frames the cargo has the pose of the trailer's PontoCargaVisivel and is
		// parented to it, is the current trailer in Fretes, and has raised the trailer mass to
		// 19000.
		Quadros(2);
		Assert.Equal(ponto.position, carga.transform.position);
		Assert.Equal(0, Quaternion.Angle(ponto.rotation, carga.transform.rotation), 0.1);
		Assert.Same(ponto, carga.transform.parent);
		Assert.Equal(19000f, pesoCarreta.mass);
		Assert.Same(carga.gameObject, fretes.mCarretaAtual);
		Assert.Same(eixos.posicaoEixo, liga.eixoTras);
		Assert.False(liga.localEntrega.activeSelf);

		var caminhao = Novo<Drivetrain>("Caminhao").gameObject;
		var pesoCaminhao = caminhao.AddComponent<Rigidbody>();
		// The delivery point stays off until a souCavalo sender supplies the front axle too; once
		// both axles are known, LigaLocalEntrega turns it on.
		var cavalo = caminhao.AddComponent<EnviaObjPontoCarroceria>();
		cavalo.souCavalo = true;
		cavalo.posicaoEixo = Obj("EixoFrente", caminhao);
		Quadros(2);
		Assert.Same(cavalo.posicaoEixo, liga.eixoFrente);
		Assert.True(liga.localEntrega.activeSelf);
		// LimpaObjeto takes 9000 back off, which leaves the trailer at 10000.
		carga.LimpaObjeto();
		Assert.Equal(10000f, pesoCarreta.mass);

		// The invisible trailer leaves its parent, registers in Fretes and brings the truck to
		// 20000; LimpaObjeto later leaves 12000, 8000 less.
		var bau = Novo<PosicionaCarretaInvisivel>("Bau", carreta);
		Quadros(2);
		Assert.Null(bau.transform.parent);
		Assert.Equal(20000f, pesoCaminhao.mass);
		Assert.Same(bau.gameObject, fretes.mCarretaAtual);
		// From here on it copies the truck's position each frame.
		caminhao.transform.position = new Vector3(4, 0, 7);
		Quadros();
		Assert.Equal(caminhao.transform.position, bau.transform.position);
		bau.LimpaObjeto();
		Assert.Equal(12000f, pesoCaminhao.mass);
	}

	[Fact]
	public void J29_PinoReiNaQuintaRodaTrocaACarretaFalsaPelaCerta()
	{
		Obj("PosQuintaRoda");
		var falsa = Novo<TrocaTrailerFakePorCerto>("CarretaFalsa");
		falsa.trailerCerto = Obj("CarretaCerta").transform;
		falsa.pinoRei = Obj("PinoRei", falsa.gameObject).transform;
		// With PosQuintaRoda at the origin, a king pin at 0.6 leaves the fake trailer in place,
		// while at 0.4 a clone of CarretaCerta replaces it and the fake is destroyed, so the
		// coupling distance lies between the two.
		falsa.pinoRei.position = new Vector3(0, 0, 0.6f);
		Quadros(50);
		Assert.Null(GameObject.Find("CarretaCerta(Clone)"));
		Assert.True(falsa);

		falsa.pinoRei.position = new Vector3(0, 0, 0.4f);
		Quadros(50);
		Assert.NotNull(GameObject.Find("CarretaCerta(Clone)"));
		Assert.False(falsa);
	}

	[Fact]
	public void J30_RotaDoCaminhaoAoDestinoComInicioNoCaminhao()
	{
		var caminhao = Novo<Drivetrain>("Caminhao").transform;
		caminhao.position = new Vector3(1, 0, 2);
		var destino = Novo<EfeitoFundoFrete>("Destino").transform;
		destino.position = new Vector3(100, 0, 50);
		var rota = Novo<ShowGoldenPath>("Rota", caminhao.gameObject);
		rota.line = rota.gameObject.AddComponent<LineRenderer>();
		Quadros();
		// The route object drops its parent and draws two points, truck then destination, and the
		// first point follows the truck each frame.
		Assert.Null(rota.transform.parent);
		Assert.Equal(2, rota.line.positionCount);
		Assert.Equal(caminhao.position, rota.line.GetPosition(0));
		Assert.Equal(destino.position, rota.line.GetPosition(1));

		caminhao.position = new Vector3(5, 0, 3);
		Quadros();
		Assert.Equal(caminhao.position, rota.line.GetPosition(0));

		// Once the destination is destroyed the line stops updating and keeps the last truck
		// position, (5, 0, 3).
		Object.Destroy(destino.gameObject);
		Quadros();
		caminhao.position = new Vector3(9, 0, 9);
		Quadros();
		Assert.Equal(new Vector3(5, 0, 3), rota.line.GetPosition(0));
	}

	[Fact]
	public void J31_VideoAteOFimDobraOFreteEEntrega()
	{
		ObscuredPrefs.SetFloat("tGraphic", 1000);
		Novo<Controles>().textDinheiro = Novo<Text>("TextDinheiro");
		var fretes = Novo<Fretes>();
		fretes.destinoAtual = Novo<Text>("DestinoAtual");
		fretes.destinoAtual.text = "Porto";
		fretes.valorFrete = 300;
		var video = Novo<RewardVideoFrete>();
		Quadros();
		// A press with no ad ready and one after a skipped ad leave freight, balance and
		// destination as they were. Only a Finished result pays, 1000 + 2 × 300 = 1600, and clears
		// the freight value and the destination.
		video.BotaoAssistir();
		Advertisement.SetReady(ShowResult.Skipped);
		video.BotaoAssistir();
		Assert.Equal(300f, fretes.valorFrete);
		Assert.Equal(1000f, ObscuredPrefs.GetFloat("tGraphic"));
		Assert.Equal("Porto", fretes.destinoAtual.text);

		Advertisement.SetReady(ShowResult.Finished);
		video.BotaoAssistir();
		Assert.Equal(1600f, ObscuredPrefs.GetFloat("tGraphic"));
		Assert.Equal(0f, fretes.valorFrete);
		Assert.Equal("", fretes.destinoAtual.text);
	}

	[Fact]
	public void J32_PontoMaisPertoOuEntradoInformaOLocalAoMapa()
	{
		var mapa = Novo<ControlaMapa>();
		mapa.marcadores = new[] { Obj("Marcador0"), Obj("Marcador1"), Obj("Marcador2") };
		var caminhao = Novo<Drivetrain>("Caminhao");
		caminhao.tag = "Player";
		var triggers = Novo<ControlaTriggersMapa>();
		var pontos = new PontoMapa[3];
		for (int i = 0; i < 3; i++)
		{
			pontos[i] = Novo<PontoMapa>("Ponto" + i, triggers.gameObject);
			pontos[i].myId = i;
			// Points sit at z 200, 50 and -100 with the truck at the origin, so the nearest is
			// point 1 at 50 units and only marker 1 is shown.
			pontos[i].transform.position = new Vector3(0, 0, new[] { 200, 50, -100 }[i]);
		}
		Quadros(2);
		Assert.Equal(1, mapa.localAtual);
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(mapa.marcadores, m => m.activeSelf));

		var entrada = pontos[2].gameObject.AddComponent<Collider>();
		// An untagged collider is ignored; the Player truck entering point 2's trigger switches
		// the map to 2 even though point 1 is nearer.
		Engine.TriggerEnter(entrada, Obj("Carro").AddComponent<Collider>());
		Assert.Equal(1, mapa.localAtual);
		Engine.TriggerEnter(entrada, caminhao.gameObject.AddComponent<Collider>());
		Assert.Equal(2, mapa.localAtual);
	}
}

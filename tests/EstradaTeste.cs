/*
 * Road-event tests for the toll, speed camera, weighbridge, fuel station, rest stop, workshop and
 * scene exit. Most build the truck as a Drivetrain tagged Player with a chosen velo and a
 * Collider, fire trigger events through Engine directly, and check the balance, the pause screens
 * and Time.timeScale. The balance lives in ObscuredPrefs under the key Saldo reads, so it is set
 * before Controles is built and read back after each event. Trigger calls act at once, while timed
 * rules are reached by stepping frames of 0.02 s.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EstradaTeste : Cena
{
	/// <summary>
	/// Read from ObscuredPrefs on every access, so it shows a charge as soon as the trigger handler
	/// returns.
	/// </summary>
	static float Saldo => ObscuredPrefs.GetFloat("tGraphic");

	static Controles NovosControles(float saldo)
	{
		// Stored before Controles is created, so the value is in place from that component's first
		// frame.
		ObscuredPrefs.SetFloat("tGraphic", saldo);
		var controles = Novo<Controles>();
		controles.textDinheiro = Novo<Text>("TextDinheiro", controles.gameObject);
		return controles;
	}

	static Collider Caminhao(float velo)
	{
		var caminhao = Novo<Drivetrain>("Caminhao");
		// The Player tag is what separates the truck from the other colliders the tests send,
		// which must not be charged or load a scene.
		caminhao.tag = "Player";
		caminhao.velo = velo;
		return caminhao.gameObject.AddComponent<Collider>();
	}

	static TelaPause NovaTelaPause()
	{
		var pausa = Novo<TelaPause>();
		// Sixteen slots, of which only 3, 14 and 15 are filled, all starting inactive; the scripts
		// under test show one of these by index.
		pausa.telas = new GameObject[16];
		foreach (int id in new[] { 3, 14, 15 }) pausa.telas[id] = Obj("Tela" + id, pausa.gameObject, false);
		Novo<RawImage>("ImagemMulta", pausa.telas[14]);
		// Screen 14 carries the fine image and the three texts that Texto later finds by name.
		foreach (var nome in new[] { "TextLimite", "TextMedicao", "TextValorMulta" }) Novo<Text>(nome, pausa.telas[14]);
		return pausa;
	}

	static Collider Sensor(Radar radar)
	{
		// The fine camera is a child of the radar that carries a Camera; the trigger collider sits
		// on a separate TriggerRadar object that points back at the radar.
		radar.cameraMulta = Obj("CameraMulta", radar.gameObject);
		radar.cameraMulta.AddComponent<Camera>();
		var gatilho = Novo<TriggerRadar>();
		gatilho.radar = radar;
		return gatilho.gameObject.AddComponent<Collider>();
	}

	/// <summary>
	/// GameObject.Find returns the first object with that name, so a test must create only one of
	/// each text.
	/// </summary>
	static string Texto(string nome) => GameObject.Find(nome).GetComponent<Text>().text;

	[Fact]
	public void J21_PedagioCobraSeisEixosUmaVezACada30Segundos()
	{
		var controles = NovosControles(1000);
		var pedagio = Novo<Pedagio>();
		pedagio.cancela = Obj("Cancela", pedagio.gameObject);
		pedagio.rotSpeed = new Vector3(0, 0, 5);
		var cancela = pedagio.gameObject.AddComponent<Collider>();
		var caminhao = Caminhao(5);
		Quadros();
		// Entering charges at once: 1000 becomes 932.80, a charge of 67.20, and the money text
		// changes in the same call.
		Engine.TriggerEnter(cancela, caminhao);
		Assert.Equal(1, pedagio.estado);
		Assert.Equal(932.8f, Saldo, 3);
		Assert.Equal("$ 932.80", controles.textDinheiro.text);

		// 51 frames (1.02 s) after the charge, leaving and entering again is not charged.
		Quadros(50);
		Engine.TriggerExit(cancela, caminhao);
		Assert.Equal(3, pedagio.estado);
		Engine.TriggerEnter(cancela, caminhao);
		Assert.Equal(932.8f, Saldo, 3);
		// After another 1000 frames (20 s) the state is 2 and the barrier has turned 90 degrees
		// from rest, to the nearest degree.
		Quadros(1000);
		Assert.Equal(2, pedagio.estado);
		Assert.Equal(90f, Quaternion.Angle(pedagio.cancela.transform.rotation, Quaternion.identity), 0);
		Engine.TriggerExit(cancela, caminhao);
		Quadros(1000);
		Assert.Equal(0, pedagio.estado);

		// The charge came 2050 frames (41 s) earlier. A TrafficCar entry moves the state to 1
		// without charging, and the truck's next entry takes another 67.20, from 932.80 to 865.60.
		var carro = Obj("Carro");
		carro.tag = "TrafficCar";
		Engine.TriggerEnter(cancela, carro.AddComponent<Collider>());
		Assert.Equal(1, pedagio.estado);
		Assert.Equal(932.8f, Saldo, 3);
		Engine.TriggerEnter(cancela, caminhao);
		Assert.Equal(865.6f, Saldo, 3);
	}

	[Fact]
	public void J22_RadarMultaAcimaDoLimiteUmaVezEm25Segundos()
	{
		NovosControles(1000);
		Novo<Fretes>().destinoAtual = Novo<Text>("DestinoAtual");
		var pausa = NovaTelaPause();
		var sensor = Sensor(Novo<Radar>());
		// velo is in m/s here: 65 / 3.6 is 65 km/h and draws no fine against the 60 km/h limit,
		// while 25 m/s shows as 90.00 km/h and is fined.
		var caminhao = Caminhao(65 / 3.6f);
		Quadros();
		Engine.TriggerEnter(sensor, caminhao);
		Quadros();
		Assert.False(pausa.telas[14].activeSelf);
		Assert.Equal(1000f, Saldo);

		caminhao.GetComponent<Drivetrain>().velo = 25;
		Engine.TriggerEnter(sensor, caminhao);
		Assert.True(pausa.telas[14].activeSelf);
		Assert.Equal("60.00 km/h", Texto("TextLimite"));
		Assert.Equal("90.00 km/h", Texto("TextMedicao"));
		// The fine is whatever left the balance. The asserts bound it to 500–1000 and require the
		// text after its first two characters to parse to the same value within 0.006, which
		// allows for two-decimal rounding.
		float multa = 1000 - Saldo;
		Assert.InRange(multa, 500f, 1000f);
		Assert.Equal(multa, double.Parse(Texto("TextValorMulta").Substring(2)), 0.006);
		Assert.Equal(0f, Time.timeScale);

		// SoltaPause resumes play; a second pass 500 frames (10 s) later is not fined, and one
		// 1300 frames after that (36 s in all) is.
		pausa.SoltaPause();
		Quadros(500);
		Engine.TriggerEnter(sensor, caminhao);
		Assert.Equal(1000 - multa, Saldo);
		Quadros(1300);
		Engine.TriggerEnter(sensor, caminhao);
		Assert.True(Saldo < 1000 - multa);
	}

	[Fact]
	public void J23_BalancaMultaUmaVezSoComDestinoEDesligaAoPassar()
	{
		NovosControles(1000);
		var fretes = Novo<Fretes>();
		fretes.destinoAtual = Novo<Text>("DestinoAtual");
		var pausa = NovaTelaPause();
		var balanca = Novo<Radar>("Balanca");
		balanca.souBalanca = true;
		var sensor = Sensor(balanca);
		var arma = Novo<AtivaRadarBalanca>();
		arma.mRadar = balanca;
		var inicio = Novo<TriggerIniciaSistemaBalanca>();
		inicio.mRadar1 = balanca;
		inicio.tempoAteLigar = 10;
		var sistema = Novo<SistemaBalanca>();
		sistema.mRadar1 = balanca;
		sistema.triggerFora1 = Obj("TriggerFora", null, false);
		var caminhao = Caminhao(10);
		Quadros();
		// With DestinoAtual empty the weighbridge ignores the truck; once it holds a city name,
		// the same entry takes a fine of at least 500 and pauses on screen 14.
		Engine.TriggerEnter(sensor, caminhao);
		Assert.Equal(1000f, Saldo);

		fretes.destinoAtual.text = "Cidade";
		Engine.TriggerEnter(sensor, caminhao);
		Assert.InRange(Saldo, 0f, 500f);
		Assert.True(pausa.telas[14].activeSelf);
		Assert.Equal(0f, Time.timeScale);
		float saldo = Saldo;
		pausa.SoltaPause();
		// 1000 frames (20 s) later the weighbridge fines no more, and the balance stays where the
		// first fine left it.
		Quadros(1000);
		Engine.TriggerEnter(sensor, caminhao);
		Assert.Equal(saldo, Saldo);

		// AtivaRadarBalanca turns the weighbridge on. TriggerIniciaSistemaBalanca turns it off and
		// back on after tempoAteLigar = 10 s, which 510 frames (10.2 s) covers. SistemaBalanca
		// turns it off and shows triggerFora1 after 1510 frames (30.2 s).
		Engine.TriggerEnter(arma.gameObject.AddComponent<Collider>(), caminhao);
		Assert.True(balanca.estouAtivo);
		Engine.TriggerEnter(inicio.gameObject.AddComponent<Collider>(), caminhao);
		Assert.False(balanca.estouAtivo);
		Quadros(510);
		Assert.True(balanca.estouAtivo);
		Engine.TriggerEnter(sistema.gameObject.AddComponent<Collider>(), caminhao);
		Assert.False(balanca.estouAtivo);
		Quadros(1510);
		Assert.True(sistema.triggerFora1.activeSelf);
	}

	[Fact]
	public void J24_PostoAbreTelaDeCombustivelParadoECobraAoComprar()
	{
		var controles = NovosControles(1000);
		// Slot 0 starts visible and slot 1 hidden; a stopped truck at the station is expected to
		// swap them.
		controles.telas = new[] { Obj("TelaDirecao", controles.gameObject), Obj("TelaCombustivel", controles.gameObject, false) };
		controles.frasePararVeiculo = Obj("FrasePararVeiculo", controles.gameObject, false);
		controles.textPrecoComb = Novo<Text>("TextPrecoComb", controles.gameObject);
		controles.textTotalComb = Novo<Text>("TextTotalComb", controles.gameObject);
		var caminhao = Caminhao(10).gameObject;
		var tanque = caminhao.AddComponent<FuelTank>();
		// A price of 2.50 and a total of 1125.00 with 150 already in the tank come to 450 units,
		// which fill it to the 600 asserted after the purchase.
		tanque._currentFuel = 150;
		Obj("PlayerPosition", caminhao);
		var posto = Novo<PostoCombustivel>();
		posto.iconeFuel = Obj("IconeFuel", posto.gameObject);
		posto.transform.position = new Vector3(8, 0, 0);
		// The station is 8 units from the truck. While velo is 10 the stop prompt shows and the
		// fuel screen stays shut.
		Quadros(300);
		Assert.True(controles.frasePararVeiculo.activeSelf);
		Assert.False(controles.telas[1].activeSelf);

		caminhao.GetComponent<Drivetrain>().velo = 0;
		Quadros(250);
		Assert.False(controles.frasePararVeiculo.activeSelf);
		Assert.True(controles.telas[1].activeSelf);
		Assert.False(controles.telas[0].activeSelf);
		Assert.Equal("2.50", controles.textPrecoComb.text);
		Assert.Equal("1125.00", controles.textTotalComb.text);

		// 1125 against a balance of 1000 is refused and neither balance nor fuel changes; at 2000
		// the purchase goes through and leaves 875.
		controles.BotaoComprarCombustivel();
		Assert.Equal(1000f, Saldo);
		Assert.Equal(150f, tanque._currentFuel);
		ObscuredPrefs.SetFloat("tGraphic", 2000);
		controles.BotaoComprarCombustivel();
		Assert.Equal(875f, Saldo);
		Assert.Equal(600f, tanque._currentFuel);
	}

	[Fact]
	public void J25_DescansoPausaEAbreATela3APoucosMetros()
	{
		var pausa = NovaTelaPause();
		var jogador = Obj("PlayerPosition");
		jogador.transform.position = new Vector3(10, 0, 0);
		var dormir = Novo<Dormir>();
		dormir.iconeFuel = Obj("IconeFuel", dormir.gameObject);
		// At 10 units from the rest stop nothing pauses; the icon scale values are the ones the
		// test expects at that distance.
		Quadros(300);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pausa.telas[3].activeSelf);
		Vector3 escala = dormir.iconeFuel.transform.localScale;
		Assert.Equal(0.744, escala.x, 0.001);
		Assert.Equal(1.86, escala.y, 0.003);

		// At 3 units the rest stop pauses the game and opens screen 3.
		jogador.transform.position = new Vector3(3, 0, 0);
		Quadros(300);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pausa.telas[3].activeSelf);
	}

	[Fact]
	public void J26_OficinaPausaParadoPertoESoltaAoSair()
	{
		var pausa = NovaTelaPause();
		var caminhao = Caminhao(10).GetComponent<Drivetrain>();
		Obj("PlayerPosition", caminhao.gameObject);
		var oficina = Novo<OficinaPosto>();
		oficina.iconeFuel = Obj("IconeFuel", oficina.gameObject);
		oficina.transform.position = new Vector3(3, 0, 0);
		// Near the workshop at velo 10 the script marks itself as near but does not pause; at velo
		// 1 it pauses and opens screen 15.
		Quadros(150);
		Assert.True(oficina.estouPerto);
		Assert.Equal(1f, Time.timeScale);

		caminhao.velo = 1;
		Quadros(150);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pausa.telas[15].activeSelf);

		// The game runs again with screen 15 still up; driving off is what takes it down.
		Time.timeScale = 1;
		caminhao.velo = 10;
		// x = 30 puts the truck 27 units away, which clears estouPerto and hides screen 15.
		caminhao.transform.position = new Vector3(30, 0, 0);
		Quadros(150);
		Assert.False(oficina.estouPerto);
		Assert.False(pausa.telas[15].activeSelf);
	}

	[Fact]
	public void J27_SaidaDeCenaGuardaOEstadoECarregaLoading()
	{
		var caminhao = Caminhao(20);
		caminhao.gameObject.AddComponent<FuelTank>()._currentFuel = 321;
		Novo<TelaPause>();
		Novo<Sono>();
		var ceu = Novo<TOD_Sky>();
		ceu.Cycle.Hour = 14.5f;
		ceu.Cycle.Day = 3;
		ceu.Cycle.Month = 7;
		ceu.Cycle.Year = 2020;
		var saida = Novo<MudaCenario>();
		saida.nomeProximaCena = "Serra";
		saida.nomeObjEntrada = "EntradaNorte";
		// The Renderer is expected to be off after the first frames, and an untagged Carro
		// entering loads nothing.
		var malha = saida.gameObject.AddComponent<Renderer>();
		var gatilho = saida.gameObject.AddComponent<Collider>();
		Quadros(50);
		Assert.False(malha.enabled);
		Engine.TriggerEnter(gatilho, Obj("Carro").AddComponent<Collider>());
		Assert.Empty(SceneManager.loadedScenes);

		// The Player entry saves the next scene, the entrance object, fuel 321, the Sono value and
		// the sky's time and date under the keys asserted below, then loads Loading.
		Engine.TriggerEnter(gatilho, caminhao);
		Assert.Equal(new[] { "Loading" }, SceneManager.loadedScenes);
		Assert.Equal(1, PlayerPrefs.GetInt("vOutCen"));
		Assert.Equal("EntradaNorte", PlayerPrefs.GetString("pEntradaCena"));
		Assert.Equal("Serra", PlayerPrefs.GetString("nLev"));
		Assert.Equal(321f, ObscuredPrefs.GetFloat("mComb"));
		Assert.Equal(1f, ObscuredPrefs.GetFloat("mSono"), 3);
		Assert.Equal(14.5f, ObscuredPrefs.GetFloat("sHour"));
		Assert.Equal((3, 7, 2020), (ObscuredPrefs.GetInt("sDay"), ObscuredPrefs.GetInt("sMonth"), ObscuredPrefs.GetInt("sYear")));
	}
}

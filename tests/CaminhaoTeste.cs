using System.Linq;
using UnityEngine;
using Xunit;

public class CaminhaoTeste : Cena
{
	[Fact]
	public void J10_RodasTrocadasPelosPrefabsComAViradaDeCadaLado()
	{
		var montagens = new System.Collections.Generic.Dictionary<string, GameObject>();
		foreach (var nome in new[] { "fr_Disk", "fl_Disk", "rr_Disk", "rl_Disk" })
		{
			montagens[nome] = Obj(nome);
			Obj("RodaVelha", montagens[nome]);
		}
		// Front flags are both false and the rear flags are false then true; rodaTrasAtual 1 picks
		// Tras1 as the rear prefab.
		var rodas = Novo<ControladorRodasCaminhao>();
		rodas.roda = new[] { Obj("Frente0").transform };
		rodas.inverteRotacao = new[] { false, false };
		rodas.rodaTraseira = new[] { Obj("Tras0").transform, Obj("Tras1").transform };
		rodas.inverteRodaTraseira = new[] { false, true };
		rodas.rodaTrasAtual = 1;
		Quadros();

		// Asserts the old child is gone, leaving one child, and returns how far that child is
		// turned from identity: 180 means flipped, 0 means not.
		float Virada(string montagem)
		{
			Transform filho = montagens[montagem].transform.GetChild(0);
			Assert.Equal(1, montagens[montagem].transform.childCount);
			return Quaternion.Angle(filho.rotation, Quaternion.identity);
		}
		Assert.Equal("Tras1(Clone)", montagens["rl_Disk"].transform.GetChild(0).name);
		// With both front flags false, the right front still turns 180 and the left stays at 0.
		Assert.Equal(180f, Virada("fr_Disk"), 1);
		Assert.Equal(0f, Virada("fl_Disk"), 1);
		// The rear pair follows the rear flag (true): the left side turns, not the right.
		Assert.Equal(0f, Virada("rr_Disk"), 1);
		Assert.Equal(180f, Virada("rl_Disk"), 1);
	}

	/// <summary>
	/// Index parity sets the side: i % 2 * 2 - 1 gives x = -1 for i = 0 and 2 and x = 1 for i = 1
	/// and 3. Each z value is one wheel, so (2, 2, -2, -2) gives a front pair and a rear pair.
	/// </summary>
	static WheelCollider[] Rodas(GameObject pai, params float[] z) => z.Select((zi, i) =>
	{
		var roda = Novo<WheelCollider>("Roda" + i, pai);
		roda.transform.localPosition = new Vector3(i % 2 * 2 - 1, 0, zi);
		return roda;
	}).ToArray();

	static Transform[] Malhas(WheelCollider[] rodas) => rodas.Select(r => Obj("Malha").transform).ToArray();

	[Fact]
	public void J1_CaminhaoDoMouseEstercaTracionaFreiaETrocaMarchas()
	{
		Screen.width = 1000;
		// The mouse is three quarters across a 1000-pixel screen, and the expected result is 15
		// degrees of steer on the front pair only.
		Input.mousePosition = new Vector3(750, 0);
		var caminhao = Obj("Caminhao");
		var corpo = caminhao.AddComponent<Rigidbody>();
		var fisica = caminhao.AddComponent<DORVENIX_Physics>();
		fisica.cog = Obj("Centro", caminhao).transform;
		fisica.gearRatios = new[] { -4f, 4, 4, 3, 2, 1.5f, 1.2f, 1 };
		fisica.maxSpeedGear = new float[8];
		fisica.gear = 2;
		fisica.wheels = Rodas(caminhao, 2, 2, -2, -2);
		fisica.rodas = Malhas(fisica.wheels);
		fisica.wheelRpm = fisica.wheels[2];
		fisica.somMotor = caminhao.AddComponent<AudioSource>();
		fisica.smoke.exhaust = caminhao.AddComponent<ParticleSystem>();
		Input.SetKey(KeyCode.Mouse0, true);
		Quadros();
		Assert.Equal(new[] { 15f, 15, 0, 0 }, fisica.wheels.Select(r => r.steerAngle));
		Assert.Equal(0, fisica.wheels[1].motorTorque);
		Assert.True(fisica.wheels[2].motorTorque > 0 && fisica.wheels[3].motorTorque > 0);
		Assert.Equal(fisica.wheels.Select(r => r.transform.position), fisica.rodas.Select(r => r.position));

		Input.SetKey(KeyCode.Mouse0, false);
		Input.SetKey(KeyCode.Mouse1, true);
		Quadros();
		// Mouse1 alone puts 1000 of brake torque on every wheel.
		Assert.All(fisica.wheels, r => Assert.Equal(1000, r.brakeTorque));

		Input.SetKey(KeyCode.Mouse1, false);
		corpo.velocity = new Vector3(0, 0, 7);
		Quadros();
		// At 7 m/s the automatic box chooses gear 4.
		Assert.Equal(4, fisica.gear);
		fisica.automatic = false;
		Quadros(30);
		// Sound pitch is 0.5 + rpm / 2500, so 1255 gives about 1.002. Smoke speed is rpm × 4 /
		// 2500 + 1, about 3.008, and the emission rate is rpm / 2500 × 40, about 20.08.
		Assert.Equal(1255, fisica.myRpm, 0);
		Assert.Equal(0.5f + fisica.myRpm / 2500, fisica.somMotor.pitch, 4);
		Assert.Equal((fisica.myRpm * 4 / 2500 + 1, fisica.myRpm / 2500 * 40), (fisica.smoke.exhaust.startSpeed, fisica.smoke.exhaust.emissionRate));
		Input.SetKey(KeyCode.F, true);
		// F is let go in a later frame, so each press counts once: gear 4 goes to 6, an upshift by
		// 2.
		Quadros();
		Input.SetKey(KeyCode.F, false);
		Quadros(30);
		Assert.Equal(6, fisica.gear);
		// One below the last gear, an upshift by 2 stops at the last one.
		Input.SetKey(KeyCode.F, true);
		Quadros();
		Input.SetKey(KeyCode.F, false);
		Quadros(30);
		Assert.Equal(7, fisica.gear);
		Input.SetKey(KeyCode.V, true);
		// V stays held for 30 frames, but GetKeyDown is true only in its first frame, so the gear
		// drops by exactly one.
		Quadros(30);
		Assert.Equal(6, fisica.gear);
		fisica.automatic = true;
		corpo.velocity = new Vector3(0, 0, 30);
		Quadros();
		Assert.Equal(7, fisica.gear);

		corpo.velocity = Vector3.zero;
		// At rest the automatic box goes back to gear 2.
		Quadros();
		Assert.Equal(2, fisica.gear);
	}

	[Fact]
	public void J2_CarroSimplesEstercaAFrenteETracionaATras()
	{
		Input.SetAxis("Horizontal", 1);
		Input.SetAxis("Vertical", 0.5f);
		var carro = Obj("Carro");
		var rodas = Rodas(carro, 1, 1, -1, -1);
		carro.AddComponent<RearWheelDrive>().wheelShape = Obj("Forma");
		Quadros();
		// Horizontal 1 gives 30 degrees of steer on the front pair. Vertical 0.5 gives 150 of
		// torque on the rear pair only.
		Assert.Equal(new[] { 30f, 30, 0, 0 }, rodas.Select(r => r.steerAngle));
		Assert.Equal(new[] { 0f, 0, 150, 150 }, rodas.Select(r => r.motorTorque));
		// Each wheel gets a copy of wheelShape as its first child, placed at the wheel's position.
		Assert.All(rodas, r => Assert.Equal(r.transform.position, r.transform.GetChild(0).position));
	}

	[Fact]
	public void J3_CarretaPedeDistanciaDaCameraEFreiaComOPedal()
	{
		var camera = Novo<ChangeCamera>("CameraPrincipal");
		var controles = Novo<Controles>();
		var carreta = Obj("Carreta");
		carreta.AddComponent<Rigidbody>();
		var reboque = carreta.AddComponent<DORVENIX_Trailer>();
		reboque.cog = carreta.transform;
		reboque.wheels = Rodas(carreta, -1, -1);
		reboque.rodas = Malhas(reboque.wheels);
		reboque.luzFreios = Obj("LuzFreio");
		Quadros();
		// The camera distance of 25 comes from the trailer being present.
		Assert.Equal(25, camera.distancia);
		controles.freio = 1;
		Quadros();
		// The brake light follows the pedal: it is on at 1, off at 0, and the brake torque moves
		// with it.
		Assert.True(reboque.luzFreios.activeSelf);
		Assert.All(reboque.wheels, r => Assert.Equal(1000, r.brakeTorque));
		controles.freio = 0;
		Quadros();
		Assert.False(reboque.luzFreios.activeSelf);
		Assert.All(reboque.wheels, r => Assert.Equal(0, r.brakeTorque));
	}

	[Fact]
	public void J4_RodasDaCarretaCopiamFreioEFreioDeMao()
	{
		var controles = Novo<Controles>();
		controles.freio = 0.6f;
		controles.statusEstac = true;
		var carreta = Novo<ControlesCarreta>();
		carreta.rodas = new[] { Novo<Wheel>(), Novo<Wheel>() };
		Quadros();
		// The pedal value 0.6 is copied as brake; the parking flag gives a handbrake of 1, then 0
		// once it is cleared.
		Assert.All(carreta.rodas, r => Assert.Equal((0.6f, 1f), (r.brake, r.handbrake)));
		controles.statusEstac = false;
		Quadros();
		Assert.All(carreta.rodas, r => Assert.Equal(0, r.handbrake));
	}

	[Fact]
	public void J5_ArrastoDoArContraOMovimento()
	{
		var corpo = Novo<Rigidbody>("Caminhao");
		corpo.mass = 1000;
		corpo.velocity = new Vector3(0, 0, 30);
		corpo.gameObject.AddComponent<CarDynamics>();
		var ar = corpo.gameObject.AddComponent<AerodynamicResistance>();
		Quadros();
		// At 30 m/s the drag is about 301. AddForce changes velocity by force / mass × deltaTime,
		// so 301 / 1000 × 0.02 ≈ 0.006 comes off the speed.
		Assert.Equal(301, ar.dragForce, 0);
		Assert.Equal(30 - ar.dragForce / 1000 * 0.02f, corpo.velocity.z, 5);

		// At 0.03 m/s the drag is zero and the speed is left exactly as it was.
		corpo.velocity = new Vector3(0, 0, 0.03f);
		Quadros();
		Assert.Equal(0, ar.dragForce);
		Assert.Equal(0.03f, corpo.velocity.z);
	}

	[Fact]
	public void J6_PesoAcimaDoMaximoCortadoACada5Segundos()
	{
		var corpo = Novo<Rigidbody>("Caminhao");
		corpo.mass = 20000;
		corpo.gameObject.AddComponent<AcertaPesoMaximo>();
		Quadros();
		// The first frame cuts 20000 down to 15000. After 240 more frames (4.8 s at 0.02) the mass
		// set back to 20000 holds, and 20 more frames reach the next cut.
		Assert.Equal(15000, corpo.mass);
		corpo.mass = 20000;
		Quadros(240);
		Assert.Equal(20000, corpo.mass);
		Quadros(20);
		Assert.Equal(15000, corpo.mass);
	}

	[Fact]
	public void J7_MolaAmortecedorECursoDaSuspensao()
	{
		var caminhao = Obj("Caminhao");
		caminhao.AddComponent<Rigidbody>();
		caminhao.AddComponent<EasySuspension>();
		var rodas = Rodas(caminhao, 1, 1);
		rodas[0].sprungMass = rodas[1].sprungMass = 1000;
		// A targetPosition of 0 leaves that wheel's suspensionDistance at the stub default of 0.3.
		rodas[1].suspensionSpring.targetPosition = 0;
		Quadros();
		Assert.Equal(100000, rodas[0].suspensionSpring.spring, 0);
		Assert.Equal(16000, rodas[0].suspensionSpring.damper, 0);
		// 0.1962 equals 1000 × 9.81 / 100000, which is 0.0981, divided by the default
		// targetPosition of 0.5.
		Assert.Equal(0.1962f, rodas[0].suspensionDistance, 4);
		Assert.Equal(0.3f, rodas[1].suspensionDistance);
	}

	[Fact]
	public void J8_TelaDeSuspensaoCarregaAjustaSalvaEVolta()
	{
		// A saved front value of 0.3 must be loaded; the axles without a saved value take 0.25.
		PlayerPrefs.SetFloat("mSusp_Caminhao_rF0", 0.3f);
		var tela = Novo<AjustaSuspensao>();
		tela.rodasFrente = new[] { new Axle(), new Axle() };
		tela.rodasTras = new[] { new Axle(), new Axle() };
		tela.botoesFrenteAdicional = Obj();
		tela.botoesTrasAdicional = Obj();
		tela.telaSuspensao = Obj();
		tela.mTelaPause = Novo<TelaPause>();
		// No truck yet: the frame uses up one attempt and waits.
		Quadros();
		Assert.Equal(9, tela.tentativas);
		var caminhao = Obj("Caminhao");
		caminhao.AddComponent<MobileCarController>();
		caminhao.AddComponent<CarDynamics>();
		var eixos = caminhao.AddComponent<Axles>();
		eixos.otherAxles = new[] { new Axle() };
		var rodaFrente = Novo<Wheel>();
		eixos.frontAxle.wheels = new[] { rodaFrente };
		// One extra axle shows the rear extra buttons and keeps the front ones hidden.
		Quadros(2);
		Assert.Equal(0.3f, rodaFrente.suspensionTravel);
		Assert.Equal(new[] { 0.25f, 0.25f }, new[] { eixos.rearAxle, eixos.otherAxles[0] }.Select(e => e.suspensionTravel));
		Assert.True(tela.botoesTrasAdicional.activeSelf);
		Assert.False(tela.botoesFrenteAdicional.activeSelf);

		tela.BotaoSobeSuspensaoFrente();
		// Twenty presses of 0.02 would go below zero, so ending at 0.04 shows the travel stops at
		// that floor.
		for (int i = 0; i < 20; i++) tela.BotaoDesceTrasAdicional();
		Assert.Equal(0.32f, rodaFrente.suspensionTravel, 4);
		Assert.Equal(0.04f, eixos.otherAxles[0].suspensionTravel);
		tela.BotaoSalvar();
		// Defaults reset the live travel to 0.25, while the values saved a moment before stay in
		// PlayerPrefs.
		tela.BotaoPadroes();
		Assert.Equal(0.25f, rodaFrente.suspensionTravel);
		Assert.Equal(0.32f, PlayerPrefs.GetFloat("mSusp_Caminhao_rF0"), 4);
		Assert.Equal(0.04f, PlayerPrefs.GetFloat("mSusp_Caminhao_rT1"));

		Time.timeScale = 0;
		// Going back closes the suspension screen and sets timeScale from 0 back to 1.
		tela.BotaoVolta();
		Assert.False(tela.telaSuspensao.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void J9_FreioMotorFreiaAsRodasTocaOSomESobeOArrasto()
	{
		var controles = Novo<Controles>();
		controles.freioMotor = true;
		var som = Novo<AudioFreioMotor>();
		som.mAudio = som.gameObject.AddComponent<AudioSource>();
		var caminhao = Obj("Caminhao");
		var rodas = new[] { Novo<Wheel>("Roda", caminhao), Novo<Wheel>("Roda", caminhao) };
		caminhao.AddComponent<Axles>().allWheels = rodas;
		caminhao.AddComponent<CarController>();
		var motor = caminhao.AddComponent<Drivetrain>();
		motor.gear = 4;
		motor.rpm = 1800;
		caminhao.AddComponent<Rigidbody>();
		caminhao.AddComponent<CarDynamics>();
		var ar = caminhao.AddComponent<AerodynamicResistance>();
		caminhao.AddComponent<Teste_FreioMotor>();
		Quadros();
		// In gear 4 at 1800 rpm the engine brake puts 0.075 on each wheel, sets volume 0.525 and
		// pitch 1.625, and raises Cx to 150.
		Assert.All(rodas, r => Assert.Equal(0.075f, r.brake, 5));
		Assert.Equal(0.525f, som.mAudio.volume, 5);
		Assert.Equal(1.625f, som.mAudio.pitch, 5);
		Assert.Equal(150, ar.Cx, 3);

		controles.acel = 1;
		// Throttle cancels the engine brake: there is no wheel brake, the volume is 0 and Cx is
		// back to 0.3.
		Quadros();
		Assert.All(rodas, r => Assert.Equal(0, r.brake));
		Assert.Equal((0f, 0.3f), (som.mAudio.volume, ar.Cx));
		controles.acel = 0;
		Quadros();
		controles.freioMotor = false;
		Quadros();
		Assert.Equal((0f, 0.3f), (som.mAudio.volume, ar.Cx));

		GUILayout.clicked.Add("Salvar Configuraçoes");
		Input.SetKey(KeyCode.LeftShift, true);
		Input.SetKey(KeyCode.R, true);
		// The queued click stays in GUILayout.clicked until a Button call with that label takes
		// it. Nothing is saved while R is held; the values 200 and 250 land in the frame R is
		// released.
		Quadros();
		Assert.False(PlayerPrefs.HasKey("nnFmotor"));
		Input.SetKey(KeyCode.R, false);
		Quadros();
		Assert.Equal((200f, 250f), (PlayerPrefs.GetFloat("nnFmotor"), PlayerPrefs.GetFloat("nnRetarder")));
	}

	[Fact]
	public void J9_SemOSomDoFreioMotorOArrastoSegueFuncionando()
	{
		Novo<Controles>();
		var caminhao = Obj("Caminhao");
		caminhao.AddComponent<Axles>();
		caminhao.AddComponent<Rigidbody>();
		var ar = caminhao.AddComponent<AerodynamicResistance>();
		var freio = caminhao.AddComponent<Teste_FreioMotor>();
		(freio.retarderAtivo, freio.retarderPot) = (true, 0.2f);
		Quadros();
		Assert.Equal(50, ar.Cx, 3);
	}

	[Fact]
	public void J11_ZComXOuVTrocaOControle()
	{
		var caminhao = Obj("Caminhao");
		var dinamica = caminhao.AddComponent<CarDynamics>();
		var movel = caminhao.AddComponent<MobileControlDorvenix>();
		caminhao.AddComponent<z_ChangeInputTeste>();
		Input.SetKey(KeyCode.X, true);
		// X alone changes nothing; Z must be held with it.
		Quadros();
		Assert.Equal("", dinamica.controller);
		Input.SetKey(KeyCode.X, false);
		Quadros();
		Input.SetKey(KeyCode.Z, true);
		Input.SetKey(KeyCode.X, true);
		Quadros();
		// Z with X chooses mouse control and disables the mobile controller; Z, still held, with V
		// then chooses axis control.
		Assert.Equal("mouse", dinamica.controller);
		Assert.False(movel.enabled);
		Input.SetKey(KeyCode.V, true);
		Quadros();
		Assert.Equal("axis", dinamica.controller);
	}
}

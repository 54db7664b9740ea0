// The start: does the engine's part and no more. It builds one small driving scene in code, as a scene
// file would, steps frames with the player's input, hands over the trigger contacts that the physics would,
// and prints what the scene's own texts and state show.
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

Engine.Reset();
ObscuredPrefs.SetFloat("tGraphic", 1000f);

GameObject Objeto(string nome, GameObject pai = null, bool ativo = true)
{
	var go = new GameObject(nome);
	if (pai) go.transform.parent = pai.transform;
	go.SetActive(ativo);
	return go;
}
Text Texto(string nome, GameObject pai = null) => Objeto(nome, pai).AddComponent<Text>();

// The truck, with its drivetrain, fuel tank and collider.
var caminhao = Objeto("Caminhao");
caminhao.tag = "Player";
var drivetrain = caminhao.AddComponent<Drivetrain>();
var tanque = caminhao.AddComponent<FuelTank>();
tanque._currentFuel = 450f;
var colisorCaminhao = caminhao.AddComponent<Collider>();

// The dashboard under the truck.
var painel = Objeto("Painel", caminhao).AddComponent<ControlaPainelDORVENIX>();
painel.cuboPonteiroVel = Objeto("PonteiroVel", painel.gameObject);
painel.cuboPonteiroGiro = Objeto("PonteiroGiro", painel.gameObject);
painel.minRotVel = 0f;
painel.maxRotVel = -240f;
painel.setaDir = new[] { Objeto("SetaDir", painel.gameObject) };
painel.setaEsq = new[] { Objeto("SetaEsq", painel.gameObject) };
painel.luzAlta = Objeto("LuzAlta", painel.gameObject);
painel.luzEstac = Objeto("LuzEstac", painel.gameObject);
painel.luzFreioMotor = Objeto("LuzFreioMotor", painel.gameObject);
painel.iconeFuel = Objeto("IconeFuel", painel.gameObject);
painel.materialFuel = new Material();

// The driving screen, the speed text, the freight and the pause menu with its fine screen.
var controles = Objeto("Controles").AddComponent<Controles>();
controles.telas = new[] { Objeto("TelaDirecao", controles.gameObject), Objeto("TelaCombustivel", controles.gameObject, false) };
controles.frasePararVeiculo = Objeto("FrasePararVeiculo", controles.gameObject, false);
controles.textDinheiro = Texto("TextDinheiro", controles.gameObject);
Objeto("TextoVelocidade").AddComponent<TextoVelocidade>().meuTexto = Texto("Velocidade");
var fretes = Objeto("Fretes").AddComponent<Fretes>();
fretes.destinoAtual = Texto("DestinoAtual");
var pausa = Objeto("TelaPause").AddComponent<TelaPause>();
pausa.telas = new GameObject[16];
var telaMulta = pausa.telas[14] = Objeto("TelaMulta", pausa.gameObject, false);
Objeto("ImagemMulta", telaMulta).AddComponent<RawImage>();
foreach (var nome in new[] { "TextLimite", "TextMedicao", "TextValorMulta" }) Texto(nome, telaMulta);

// A toll gate and, further on, a speed camera with its trigger.
var pedagio = Objeto("Pedagio").AddComponent<Pedagio>();
pedagio.cancela = Objeto("Cancela", pedagio.gameObject);
pedagio.rotSpeed = new Vector3(0, 0, 5f);
var colisorPedagio = pedagio.gameObject.AddComponent<Collider>();
var radar = Objeto("Radar").AddComponent<Radar>();
radar.cameraMulta = Objeto("CameraMulta", radar.gameObject);
radar.cameraMulta.AddComponent<Camera>();
var gatilho = Objeto("TriggerRadar").AddComponent<TriggerRadar>();
gatilho.radar = radar;
var colisorRadar = gatilho.gameObject.AddComponent<Collider>();

// The player drives at 25 m/s, 1800 rpm.
drivetrain.velo = 25f;
drivetrain.rpm = 1800f;
Engine.Run(1f);
Print("Velocidade", GameObject.Find("Velocidade").GetComponent<Text>().text);

Engine.TriggerEnter(colisorPedagio, colisorCaminhao);
Engine.Run(1f);
Print("Cancela do pedagio (estado)", pedagio.estado.ToString());
Print("Saldo apos o pedagio", controles.textDinheiro.text);

Engine.TriggerEnter(colisorRadar, colisorCaminhao);
Engine.Frame();
Print("Limite", GameObject.Find("TextLimite").GetComponent<Text>().text);
Print("Medicao", GameObject.Find("TextMedicao").GetComponent<Text>().text);
Print("Multa", GameObject.Find("TextValorMulta").GetComponent<Text>().text);
Print("Saldo apos a multa", controles.textDinheiro.text);
Print("Escala de tempo", Time.timeScale.ToString());
if (Engine.Errors.Count > 0) System.Environment.Exit(1);

static void Print(string rotulo, string valor) => System.Console.WriteLine(rotulo + ": " + valor);

using UnityEngine;

public class ConfiguraGamePad : MonoBehaviour {
	
	//Utilizado para configurar o nome dos controles relativos às saídas do XInput no Windows.
	public string botaoAcelerador = string.Empty; //Usado para armazenar o nome do controle escolhido.
	
	//Utilizado para costumizar facilmente os botões do controle.
	public int joyNumber;
	public string[] joystickButtons;
	
	float intervaloMaximo = 3.0f; //Usado para configurar o tempo máximo para aguardar o pressionamento dos controles.
	float tempoAtual;
	bool aguardando;
	int qualControle;

// Use this for initialization
void Start () {
	
		}
	
	// Update is called once per frame
	void Update () {
		// While waiting, the first of joystickButtons pressed on joystick joyNumber is kept; once the
		// deadline passes the wait ends and the setting stays as it was.
		if(aguardando){
			if(Time.time > tempoAtual){
				aguardando = false;
				return;
			}
			for(int i = 0; i < joystickButtons.Length; i++){
				if(Input.GetKey("joystick " + joyNumber + " " + joystickButtons[i])){
					if(qualControle == 0){
						botaoAcelerador = joystickButtons[i];
					}
					aguardando = false;
					break;
				}
			}
		}
	}

	//Chamado ao pressionar o botão "Acelerador" na tela "Configurar Controle".
	public void BotaoAcelerador() {
		// Sets the deadline, intervaloMaximo seconds ahead, for waiting on the player's input.
		tempoAtual = Time.time + intervaloMaximo;
		AguardaControle(0);
	}

	//Chamado pelas outras funções onde se deseja aguardar pelo comando "Input" pelo usuário.
	public void AguardaControle(int qual) {
		qualControle = qual;
		aguardando = true;
	}
}

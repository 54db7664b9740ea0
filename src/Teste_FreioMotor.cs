/*
 * Applies an engine brake to the truck and adds drag through the aerodynamic coefficient. When the
 * player's engine-brake control is on and the accelerator is released, it sets a brake value on
 * every wheel from the engine rpm ratio. Start caches the wheel list from Axles, the drivetrain,
 * the drag component, its starting Cx and the audio objects. Update reads the accelerator, runs
 * the engine-brake step only if an engine-brake audio object was found, then picks Cx from the
 * engine-brake and retarder flags. Shift+R toggles a settings window whose sliders set both drag
 * strengths and whose button stores them in PlayerPrefs.
 */
using UnityEngine;


public class Teste_FreioMotor : MonoBehaviour {

	public Wheel[] allWheels;
	Axles axles;

	
	public float motorBrake;

	/// <summary>
	/// Engine rpm that must be exceeded before the engine brake engages.
	/// </summary>
	public float rpmFreioMotor = 900;
	
	public float inputFreioMotor;

	public float aeroFreioMotor = 200;
	public float aeroRetarder = 250;

	/// <summary>
	/// Scales the rpm ratio into a wheel brake value, e.g. 1800 of 2400 max rpm gives 0.1 * 0.75 =
	/// 0.075 on each wheel.
	/// </summary>
	public float maxInputFreioMotor = 0.1f;

	CarController caminhao;

	Drivetrain drivetrain;

	float inputAcel;
	float inputEmb;

	public GameObject m_fMotor;

	public bool freioMotorLigado;

	public GameObject m_fRetarder;

	public bool retarderLigado;

	public float retarderPot;

	public float inputRetarder;

	public bool retarderAtivo;

	public AerodynamicResistance aero;

	public float aeroInicialCX;

	bool mostraJanela;

	public GUISkin gSkin;

	public Controles mControles;

	// Use this for initialization
	void Start () {
		axles = GetComponent<Axles>();
		allWheels = axles.allWheels;

		caminhao = GetComponent<CarController> ();
		drivetrain = GetComponent<Drivetrain>();



		m_fRetarder = GameObject.Find("AudioFRetarder");

		aero = GetComponent<AerodynamicResistance>();

		// Kept so Update can restore the drag coefficient whenever neither brake flag is set.
		aeroInicialCX = aero.Cx;

		AudioFreioMotor audioFreioMotor = FindObjectOfType<AudioFreioMotor>();
		if(audioFreioMotor){
			m_fMotor = audioFreioMotor.gameObject;
		}

		mControles = FindObjectOfType<Controles>();
	}
	
	// Update is called once per frame
	void Update () {

		// GetKeyUp fires only on the frame R is released, so each press while Shift is held
		// toggles the window once.
		if(Input.GetKey(KeyCode.LeftShift) && Input.GetKeyUp(KeyCode.R)){
			if(!mostraJanela){
				mostraJanela = true;
			}
			else{
				mostraJanela = false;
			}
		}


		inputAcel = mControles.acel;

	

		if(m_fMotor){
			

			FreioMotor();
		}

		// Drag follows the brake flags, e.g. 200 at rpm ratio 0.5 gives Cx 100; adding retarder
		// potency 0.35 with 250 adds 87.5 for 187.5.
		if(freioMotorLigado && !retarderAtivo){
			aero.Cx = aeroFreioMotor * (drivetrain.rpm / drivetrain.maxRPM);
		}
		else if(!freioMotorLigado && retarderAtivo){
			aero.Cx = aeroRetarder * retarderPot;
		}
		else if(freioMotorLigado && retarderAtivo){
			aero.Cx = ( aeroFreioMotor * (drivetrain.rpm / drivetrain.maxRPM) ) + ( aeroRetarder * retarderPot );
		}
		else{
			aero.Cx = aeroInicialCX;
		}

	}


	void OnGUI(){


		if(mostraJanela){
			// Placed at 45% of screen width and 70% of height, with fixed width 320 and a quarter
			// of the screen height.
			Rect windowRect = new Rect( Screen.width* 0.45f, Screen.height* 0.7f, 320, Screen.height* 0.25f);
			windowRect = GUI.Window(132, windowRect, JanelaConfigura, "Configura Freio Motor/Retarder", GUI.skin.GetStyle("window"));

		}
	}

	void JanelaConfigura(int windowID){

		if(gSkin){
			GUI.skin = gSkin;
		}

		GUILayout.Space(15);
		GUILayout.BeginVertical();

		GUILayout.Label("Potencia do Freio Motor");

		// Sliders keep both drag strengths between 20 and 400.
		aeroFreioMotor = GUILayout.HorizontalSlider (aeroFreioMotor, 20f, 400f);

		GUILayout.Label("Potencia Maxima do Retarder");
		
		aeroRetarder = GUILayout.HorizontalSlider (aeroRetarder, 20f, 400f);



		if(GUILayout.Button("Salvar Configuraçoes")){
			PlayerPrefs.SetFloat("nnFmotor", aeroFreioMotor);
			PlayerPrefs.SetFloat("nnRetarder", aeroRetarder);

		}

		GUILayout.EndVertical();
	}

	void FixedUpdate(){



	}

	

	
	void FreioMotor(){

		if(mControles.freioMotor){
			
			// Engages only with the accelerator near zero, clutch input low, a gear above 2, rpm
			// above the threshold and no gear change in progress.
			if(inputAcel <= 0.02f && inputEmb <= 0.05f && drivetrain.gear > 2 && drivetrain.rpm > rpmFreioMotor && !drivetrain.changingGear ){
				freioMotorLigado = true;
				
				inputFreioMotor = maxInputFreioMotor * (drivetrain.rpm / drivetrain.maxRPM);

				motorBrake = inputFreioMotor;

				// Keeps the brake within 0..1 even if the rpm ratio or the maximum input exceeds
				// one.
				motorBrake = Mathf.Clamp01(motorBrake);

				foreach(Wheel w in allWheels){
					w.brake = motorBrake;	

				}

				
				m_fMotor.SendMessage("RecebeVolume", (0.3f + (0.3f * (drivetrain.rpm / drivetrain.maxRPM))));
				m_fMotor.SendMessage("RecebePitch", (0.5f + (1.5f *  (drivetrain.rpm / drivetrain.maxRPM))));
			}
			else{
				// Wheels are zeroed only on the frame the engine brake switches off, not on every
				// frame it stays off.
				if(freioMotorLigado){

					

					motorBrake = 0f;

					freioMotorLigado = false;

					m_fMotor.SendMessage("RecebeVolume", (0f));


					foreach(Wheel w in allWheels){
						w.brake = motorBrake;	
						
					}
				}
				




				inputFreioMotor = 0f;
				m_fMotor.SendMessage("RecebeVolume", (0f));
			}
		}
		else{
			
			m_fMotor.SendMessage("RecebeVolume", (0f));

			freioMotorLigado = false;
		}

	}

	void Retarder(){

		// Cleared on each call; later checks overwrite earlier ones, so with Retarder2 and
		// Retarder5 both held the potency is 0.65.
		retarderLigado = false;

		if(Input.GetButton("Retarder1")){
			retarderPot = 0.15f;
			retarderLigado = true;
		}

		if(Input.GetButton("Retarder2")){
			retarderPot = 0.25f;
			retarderLigado = true;
		}

		if(Input.GetButton("Retarder3")){
			retarderPot = 0.35f;
			retarderLigado = true;
		}
		
		if(Input.GetButton("Retarder4")){
			retarderPot = 0.45f;
			retarderLigado = true;
		}

		if(Input.GetButton("Retarder5")){
			retarderPot = 0.65f;
			retarderLigado = true;
		}

		if(retarderLigado){
			
			// velo times 3.6 is the km/h figure, so the retarder acts only above 30 km/h.
			if(inputAcel <= 0.02f && inputEmb <= 0.05f && drivetrain.gear > 2 && drivetrain.velo * 3.6f > 30){
				retarderAtivo = true;

				inputRetarder = retarderPot * (drivetrain.rpm / drivetrain.maxRPM);

				motorBrake = inputRetarder;

				motorBrake = Mathf.Clamp01(motorBrake);

				foreach(Wheel w in allWheels){
					w.brake = motorBrake;	
					
				}

				if(m_fRetarder){
					m_fRetarder.SendMessage("RecebeVolume", (0.1f + (0.3f *  (drivetrain.rpm / drivetrain.maxRPM))));
					m_fRetarder.SendMessage("RecebePitch", (0.5f + (1.5f *  (drivetrain.rpm / drivetrain.maxRPM))));
				}
			}
			else{
				if(retarderAtivo){
					

					motorBrake = 0f;
					
					retarderAtivo = false;

					if(m_fRetarder)
						m_fRetarder.SendMessage("RecebeVolume", (0f));
					
					foreach(Wheel w in allWheels){
						w.brake = motorBrake;	
						
					}
				}
				
				
				
				
				
				inputRetarder = 0f;
				
				if(m_fRetarder)
					m_fRetarder.SendMessage("RecebeVolume", (0f));
			}
		}
		else{
			// With no stage held, the wheel brakes are set to zero on every call.
			motorBrake = 0f;
			retarderAtivo = false;

			if(m_fRetarder)
				m_fRetarder.SendMessage("RecebeVolume", (0f));

			foreach(Wheel w in allWheels){
				w.brake = motorBrake;	
				
			}
			inputRetarder = 0f;
		}
	}

	
}

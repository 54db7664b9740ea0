/*
 * Drives a vehicle dashboard from its Drivetrain: each frame the speed and rev needles turn in
 * proportion to the readings, the turn arrows blink by a state code, and a fuel bar and warning
 * icon follow a FuelTank found in the scene. Start takes its components from the parent and then
 * detaches, so LateUpdate copies the pose of posicaoPainel to keep the panel on the vehicle.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ControlaPainelDORVENIX : MonoBehaviour {

	public GameObject cuboPonteiroVel;	
	public GameObject cuboPonteiroGiro;

	public float minRotVel;
	public float maxRotVel;
	public float totalRotVel;

	public float minRotGiroDesligado;
	public float minRotGiroLigado;
	
	public float maxRotGiro;
	public float totalRotGiro;


	public float meuGiroAtual;
	
	public Drivetrain drivetrain;
	public CarController carController;
	public MobileControlDorvenix mControl;



	public float maxVel = 130f;

	
	public GameObject[]  setaDir;
	public GameObject[]  setaEsq;

	public int statusSetas;
	private int subStatusSetas = 1;
	private float atualTempoSetas;
	public float tempoSeta = 0.3f;

	public GameObject luzEstac;
	public GameObject luzFreioMotor;
	public GameObject luzAlta;
	public GameObject buzina;

	private bool statusBuzina;

	public GameObject somSeta;
	private bool statusSomSeta;

	public GameObject somRe;

	public GameObject barraFuel;

	public GameObject iconeFuel;	


	private float tempoFuel;
	private bool statusIconeFuel;
	public float intervaloFuel = 0.5f;
	public Material materialFuel;
	public FuelTank tanque;

	public GameObject posicaoPainel;

	public float minGiro = 500;
	public float maxGiro = 2500;


	public bool ligado = true;
	public int shiftUp = 1650;
	public int shiftDown = 900;

	public bool automatic = true;
	
	
	
	void Start () {
		// Components must be read from the parent before the detach at the end of Start; after it
		// transform.parent is null.
		mControl = transform.parent.GetComponent<MobileControlDorvenix>();	
		drivetrain = transform.parent.GetComponent<Drivetrain>();
		carController = transform.parent.GetComponent<CarController>();	
		tanque = FindObjectOfType(typeof(FuelTank)) as FuelTank;
		// Needle spans in degrees, computed once, used to scale the readings into angles.
		totalRotVel = maxRotVel - minRotVel;
		totalRotGiro = maxRotGiro - minRotGiroLigado;

		setaDir[0].SetActive(false);
		setaEsq[0].SetActive(false);		
		luzAlta.SetActive(false);
		luzEstac.SetActive(true);
		luzFreioMotor.SetActive(false);
		
		transform.parent = null;
				
	}
	void Update () {
		AtualizaVelocidade();
		AtualizaGiro();
		AtualizaSetas();
		// The fuel update runs only when a FuelTank was found in Start.
		if(tanque){
			AtualizaCombustivel();
		}
	}

	void LateUpdate()
	{
		if(posicaoPainel){
			transform.position = posicaoPainel.transform.position;
			transform.rotation = posicaoPainel.transform.rotation;
		}
	}
	void AtualizaVelocidade(){
		// velo times 3.6 converts metres per second to km/h; with minRotVel 0, maxRotVel 270 and
		// velo 18, 64.8/130 of 270 is about 134.6 degrees. The ratio is not capped, so speeds
		// above maxVel turn the needle past maxRotVel.
		cuboPonteiroVel.transform.localRotation = Quaternion.Euler(new Vector3(0,0,minRotVel+ drivetrain.velo * 3.6f /maxVel * totalRotVel));
	}

	void AtualizaGiro(){
		meuGiroAtual = drivetrain.rpm;
		// While ligado is false the rev needle keeps its last angle; meuGiroAtual is still
		// updated.
		if(ligado){
			cuboPonteiroGiro.transform.localRotation = Quaternion.Euler(new Vector3(0,0,minRotGiroLigado + drivetrain.rpm /maxGiro * totalRotGiro));
		}
	}
	
	public void LigaLuz()
	{
		luzAlta.SetActive(true);
	}
	public void DesligaLuz(){
		luzAlta.SetActive(false);
	}

	public void LigaEstac(){
		luzEstac.SetActive(true);
	}

	public void DesligaEstac(){
		luzEstac.SetActive(false);
	}

	public void Buzina(bool statBuzina){
		buzina.SetActive(statBuzina);
	}

	void AtualizaSetas(){
		// State 3 is a one-shot reset to 0 that turns both arrows off; 1 blinks the right arrow, 2
		// the left, and 0 leaves them as they are. Only element 0 of each array is switched.
		if(statusSetas == 3){
			statusSetas = 0;			
			setaDir[0].SetActive(false);
			setaEsq[0].SetActive(false);
			if(statusSomSeta){
				statusSomSeta = false;
			}
		}else if(statusSetas == 1){
			if(atualTempoSetas < Time.time){
				// Flips between 1 and 0 every tempoSeta seconds; at 0.3 the arrow is lit 0.3 s and
				// dark 0.3 s.
				subStatusSetas=1-subStatusSetas;
				atualTempoSetas = Time.time+tempoSeta;
				if(subStatusSetas == 1){
					setaDir[0].SetActive(true);
					setaEsq[0].SetActive(false);				
				}else{
					setaDir[0].SetActive(false);
					setaEsq[0].SetActive(false);	
				}	
			}
		}else if(statusSetas == 2){
			if(atualTempoSetas < Time.time){
				subStatusSetas=1-subStatusSetas;
				atualTempoSetas = Time.time+tempoSeta;
				if(subStatusSetas == 1){
					setaDir[0].SetActive(false);
					setaEsq[0].SetActive(true);				
				}else{
					setaDir[0].SetActive(false);
					setaEsq[0].SetActive(false);	
				}	
			}
		}
	}

	public void AtualizaCombustivel(){		
		// Fill ratio written to the material's _Progress; below 0.15, for example 10 of a capacity
		// of 100, the icon toggles every intervaloFuel seconds, otherwise it is forced visible.
		float currentFuelValue = tanque._currentFuel/tanque.tankCapacity;
		materialFuel.SetFloat("_Progress",currentFuelValue);
		if(currentFuelValue < 0.15f){
			if(tempoFuel < Time.time){
				tempoFuel = Time.time + intervaloFuel;
				if(statusIconeFuel){
					statusIconeFuel = false;
				}else{
					statusIconeFuel = true;
				}
				iconeFuel.SetActive(statusIconeFuel);	
			}						
		}else{
			if(!statusIconeFuel){
				statusIconeFuel = true;
				iconeFuel.SetActive(statusIconeFuel);	
			}			
		}
	}




	


}

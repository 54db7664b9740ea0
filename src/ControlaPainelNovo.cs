/*
 * Mirrors a vehicle's Drivetrain on a dashboard every frame: speed and rev readings become needle
 * angles, a state code blinks the turn arrows, and the FuelTank fill drives a material value and a
 * warning icon. Start captures the parent's components and detaches, after which LateUpdate keeps
 * the panel on posicaoPainel's pose. Within this class statusSetas changes only through the reset
 * of state 3, and ligado is never set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Dashboard like ControlaPainelDORVENIX, but needles are clamped at full scale, the rev needle rests
/// when the engine is nearly stopped, and hazard lights are supported.
/// </summary>
public class ControlaPainelNovo : MonoBehaviour {

	public GameObject cuboPonteiroVel;	
	public GameObject cuboPonteiroGiro;

	public float minRotVel;
	public float maxRotVel;
	public float totalRotVel;

	public float minRotGiroDesligado;
	public float minRotGiroLigado;
	
	public float maxRotGiro;
	public float totalRotGiro;

	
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
	
	
	
	void Start () {
		// Read from the parent before detaching below, as in ControlaPainelDORVENIX.
		mControl = transform.parent.GetComponent<MobileControlDorvenix>();	
		drivetrain = transform.parent.GetComponent<Drivetrain>();
		carController = transform.parent.GetComponent<CarController>();	
		tanque = FindObjectOfType(typeof(FuelTank)) as FuelTank;
		totalRotVel = maxRotVel - minRotVel;
		// The rev span starts at the running rest angle, so minRotGiroLigado plus the full span
		// lands exactly on maxRotGiro.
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
		// Unlike ControlaPainelDORVENIX there is no tank check, so a FuelTank must exist in the scene.
		AtualizaCombustivel();
	}

	void LateUpdate()
	{
		// Runs after Update so the detached panel is placed on the anchor's final pose for the
		// frame.
		if(posicaoPainel){
			transform.position = posicaoPainel.transform.position;
			transform.rotation = posicaoPainel.transform.rotation;
		}
	}
	void AtualizaVelocidade(){
		// Capped at 1: with maxVel 130, a speed of 40 m/s, 144 km/h, still points exactly at
		// maxRotVel.
		float multi = drivetrain.velo * 3.6f / maxVel;
		if (multi > 1) multi = 1;
		cuboPonteiroVel.transform.localRotation = Quaternion.Euler(new Vector3(0,0,minRotVel+ multi * totalRotVel));
	}

	void AtualizaGiro(){
		// With ligado false the rev needle keeps its last angle.
		if(ligado){
			float multi = drivetrain.rpm /maxGiro;
			if(multi > 1) multi = 1;
			// Below 200 rpm the needle jumps to the off rest angle instead of scaling; from 200 up
			// it sits at least 200/maxGiro into the span, 8% with maxGiro 2500, so there is a
			// visible step at that threshold.
			if(drivetrain.rpm < 200f){
				cuboPonteiroGiro.transform.localRotation = Quaternion.Euler(new Vector3(0,0,minRotGiroDesligado));
			}else{
				cuboPonteiroGiro.transform.localRotation = Quaternion.Euler(new Vector3(0,0,minRotGiroLigado + multi * totalRotGiro));
			}
			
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
		// State 3 is a one-shot reset to 0 with both arrows off; state 0 leaves the arrows as they
		// were. Only element 0 of setaDir and setaEsq is switched.
		if(statusSetas == 3){
			statusSetas = 0;			
			setaDir[0].SetActive(false);
			setaEsq[0].SetActive(false);
			if(statusSomSeta){
				statusSomSeta = false;
			}
		}else if(statusSetas == 1){
			if(atualTempoSetas < Time.time){
				// Flips between 1 and 0 every tempoSeta seconds; at 0.3 each lit and dark phase
				// lasts 0.3 s.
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
		}else if(statusSetas == 4){
			// State 4 blinks both arrows together on the same tempoSeta cycle; leaving it for 0
			// does not turn them off, only state 3 does.
			if(atualTempoSetas < Time.time){
				subStatusSetas=1-subStatusSetas;
				atualTempoSetas = Time.time+tempoSeta;
				if(subStatusSetas == 1){
					setaDir[0].SetActive(true);
					setaEsq[0].SetActive(true);				
				}else{
					setaDir[0].SetActive(false);
					setaEsq[0].SetActive(false);	
				}	
			}
			
		}
	}

	public void AtualizaCombustivel(){		
		// Fill ratio written to the material's _Progress; with 12 of 100 the ratio 0.12 is under
		// 0.15, so the icon toggles every intervaloFuel seconds, and above the limit it is forced
		// visible.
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

/*
 * Every intervalo seconds, checks whether the object named PlayerPosition is within 4 units. If it
 * is, it pauses the game and tells the pause screen to switch to screen 3. Separately, every frame
 * it pulses iconeFuel's scale between minSize and maxSize.
 */
using UnityEngine;

public class Dormir : MonoBehaviour {

	public Sono sono;
	public GameObject player;
	private float tempoAtual;
	public float intervalo = 5;
	public GameObject telaPause;
	public GameObject iconeFuel;

	public float minSize = 0.4f;
	public float maxSize = 1f;
	private float sizeAtual = 0.15f;
	public float velMudaTamanho = 0.1f;
	private int statusIconeFuel;
	public float tempoAposDormir = 10;
	
	public bool jaDormiAqui;
	
	// Use this for initialization
	void Start () {
		sono = (Sono) FindObjectOfType(typeof(Sono));
		player = GameObject.Find("PlayerPosition");
		telaPause = ((TelaPause) FindObjectOfType(typeof(TelaPause))).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LateUpdate(){

		if(tempoAtual < Time.time){

			tempoAtual = Time.time + intervalo;

			if(!telaPause){
				telaPause = ((TelaPause) FindObjectOfType(typeof(TelaPause))).gameObject;
			}


			if(!player){
				player = GameObject.Find("PlayerPosition");
			}else{


				// Time.time stops advancing while timeScale is 0. So after pausing, the next check
				// waits until time resumes and then a further tempoAposDormir seconds.
				if(Vector3.Distance(this.gameObject.transform.position, player.transform.position) < 4){
					
					Time.timeScale = 0;
					telaPause.SendMessage("TrocaTela", 3);
					tempoAtual = Time.time + tempoAposDormir;
				}
			}
		}




		// State 0 lasts one frame, state 1 shrinks until minSize, state 2 grows until maxSize,
		// then back to 0. sizeAtual starts at 0.15, below minSize, so the first shrinking frame
		// switches straight to growing. The growth rate uses deltaTime, so the pulse freezes while
		// the game is paused.
		if(statusIconeFuel == 0){
			statusIconeFuel = 1;
		}else if(statusIconeFuel == 1){
			sizeAtual -= velMudaTamanho * Time.deltaTime;
			// Height is 2.5 times the width. For example, size 0.4 gives a scale of (0.4, 1.0,
			// 0.4).
			iconeFuel.transform.localScale = new Vector3(sizeAtual, sizeAtual*2.5f, sizeAtual);
			if(sizeAtual <= minSize){
				statusIconeFuel = 2;
			}


		}else if(statusIconeFuel == 2){
			sizeAtual += velMudaTamanho * Time.deltaTime;
			iconeFuel.transform.localScale = new Vector3(sizeAtual, sizeAtual*2.5f, sizeAtual);
			
			if(sizeAtual >= maxSize){
				statusIconeFuel = 0;
			}
		}
	}
		
	
}

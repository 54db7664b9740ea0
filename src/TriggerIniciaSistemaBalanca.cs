/*
 * When the player enters the trigger, both radars are switched off and a timer starts. Once
 * tempoAteLigar seconds pass, Update switches them back on, returns to idle and writes 0 to
 * "mBalanca". Status 0 means idle and 1 means waiting.
 */
using UnityEngine;

public class TriggerIniciaSistemaBalanca : MonoBehaviour {

	public float tempoAteLigar;
	float tempoAtual;
	
	public Radar mRadar1;
	public Radar mRadar2;

	int status;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(status == 1 && tempoAtual < Time.time){
			if(mRadar1){
				mRadar1.estouAtivo = true;
			}

			if(mRadar2){
				mRadar2.estouAtivo = true;
			}

			status = 0;

			PlayerPrefs.SetInt("mBalanca", 0);
		}

	}

	void OnTriggerEnter(Collider other){


		if(status == 0){
			if(other.gameObject.tag == "Player"){
				status = 1;

				tempoAtual = Time.time + tempoAteLigar;

				if(mRadar1){
					mRadar1.estouAtivo = false;
				}
				
				if(mRadar2){
					mRadar2.estouAtivo = false;
				}

				
			}
		}
	}


}

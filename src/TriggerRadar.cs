/*
 * When the trigger is enabled and the player enters it, this asks the radar for a fine check with
 * this trigger's id. For a weighing-station radar it instead requests a passage check, but only
 * when the current freight destination text is non-empty. Start disables the trigger when "mMulta"
 * is 1.
 */
using UnityEngine;

public class TriggerRadar : MonoBehaviour {

	public int idTriger;
	public Radar radar;
	public Fretes mFrete;

	public bool status = true;

	
	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("mMulta") == 1){
			status = false;
		}

		mFrete = FindObjectOfType<Fretes>();


	}

	public void LigarDesligarTrigger(bool stat){
		status = stat;
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerEnter(Collider other){

		if(status){
			if(other.gameObject.tag == "Player"){

				if(!radar.souBalanca){
					
					radar.SendMessage("VerificaMulta", idTriger);

				}else{

					if(mFrete.destinoAtual.text != string.Empty){
						radar.SendMessage("VerificaPassagemBalanca");
					}
				}
			}
		}

	}


}

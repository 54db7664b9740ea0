/*
 * When an object tagged Player enters this trigger, both radars get estouAtivo set to false,
 * "mBalanca" is set to 1 in PlayerPrefs, and a timer starts. Update then activates triggerFora1
 * and triggerFora2 once that timer expires.
 */
using UnityEngine;

public class SistemaBalanca : MonoBehaviour {

	public Radar mRadar1,mRadar2;

	private float tempoAtualDesligado;

	public GameObject triggerFora1, triggerFora2;

	private int statusDesligado;

	public float tempoTriggerDesligado	=	30.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// statusDesligado is 1 only between a crossing and the timer's expiry, so the activation
		// runs once per crossing.
		if (statusDesligado == 1 && Time.time > tempoAtualDesligado) {
			if (triggerFora1) {
				triggerFora1.SetActive (true);
			}
			if (triggerFora2) {
				triggerFora2.SetActive (true);
			}
			statusDesligado = 0;
		}
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			this.RecebePassagemBalanca ();
		}
	}

	public void RecebePassagemTrigger(int qual){
	}

	public void RecebePassagemBalanca(){


		if (mRadar1) {
			mRadar1.estouAtivo = false;
		}
		if (mRadar2) {
			mRadar2.estouAtivo = false;
		}
		// For example, entering at 10 s with the default of 30 gives 40 s; entering again pushes
		// the deadline later.
		tempoAtualDesligado	=	Time.time+tempoTriggerDesligado;
		statusDesligado	=	1;
		PlayerPrefs.SetInt ("mBalanca", 1);

	}
}

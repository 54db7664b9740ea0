/*
 * Each frame, copies the parking-brake toggle and brake value from the Controles object found at
 * start into every Wheel in rodas.
 */
using UnityEngine;

public class ControlesCarreta : MonoBehaviour {

	public Controles guiControles;
	
	public float handbrakeInput;
	public float brake;

	public Wheel[] rodas;
	
	// Use this for initialization

	

	
	void Start () {

		guiControles = (Controles) FindObjectOfType(typeof(Controles));

		

	}
	
	// Update is called once per frame
	void Update () {
		// The on/off parking toggle becomes full handbrake (1) or none (0); the brake value is
		// passed on unchanged.
		if(guiControles.statusEstac){
			handbrakeInput = 1;
		} else{
			handbrakeInput = 0;
		}
		
		brake = guiControles.freio;
		
		
		for (int i = 0; i < rodas.Length; i++){
			
			
			rodas[i].brake = brake;
			rodas[i].handbrake = handbrakeInput;
			
		}
	}
}

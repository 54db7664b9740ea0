using UnityEngine;
using UnityEngine.UI;

public class TextoVelocidade : MonoBehaviour {

	public Text meuTexto;

	public Drivetrain drivetrain;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Looks up the drivetrain each frame until one exists, so the text starts updating once a
		// truck spawns.
		if(!drivetrain){
			drivetrain = FindObjectOfType<Drivetrain>();
		}
		else{
			// velo is m/s; times 3.6 gives km/h, e.g. 25 m/s shows "90 Km/h".
			float velo = drivetrain.velo * 3.6f;
			meuTexto.text = velo.ToString("0") + " Km/h";
		}

	}
}

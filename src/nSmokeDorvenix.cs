/*
 * Drives the exhaust particles from the rpm of the first Drivetrain found in the scene.
 */
using UnityEngine;

[System.Serializable]
public class nSmokeDorvenix : MonoBehaviour {
	 
	[Tooltip("Exhaust particle source. [optional]")]
	public ParticleSystem exhaust; 
	public Drivetrain controller; 

	void Start() {    
		controller = FindObjectOfType (typeof(Drivetrain)) as Drivetrain;        
	}
	 
	void LateUpdate () {  

		if ( exhaust != null ) {                
			exhaust.startSpeed = (controller.rpm * 4 / controller.maxRPM ) + 1;
			// At zero rpm the smoke is 0.6 grey, 0.4 opaque, with speed 1; at maxRPM it is about
			// 0.27 grey, 0.73 opaque, with speed 5 and a rate of 40.
			float colorMod = 0.6f - controller.rpm / (controller.maxRPM * 3f);
			exhaust.startColor = new Color(colorMod, colorMod, colorMod, 1.0f - colorMod );
			exhaust.emissionRate = controller.rpm / controller.maxRPM * 40; 
		}         
	} 
} 

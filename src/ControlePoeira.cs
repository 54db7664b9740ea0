using UnityEngine;

/// <summary>
/// Every intervaloUpdate seconds, casts down and, on off-road ground, scales dust particles with
/// drivetrain speed.
/// </summary>
public class ControlePoeira : MonoBehaviour {

	private Drivetrain mDrivetrain;
	public RaycastHit hitDown;
	public float intervaloUpdate = 0.5f;
	private float tempoAtual;

	public PhysicMaterial materialAsfalto;
	public PhysicMaterial materialOffRoad;

	public ParticleSystem particulaPoeira;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(tempoAtual < Time.time){
			if(!mDrivetrain){
				// Lookup retries each interval until a Drivetrain exists; no dust work happens on
				// the lookup tick.
				mDrivetrain = (Drivetrain)FindObjectOfType(typeof(Drivetrain));
				tempoAtual = Time.time+intervaloUpdate;
				return;
			}
			tempoAtual = Time.time+intervaloUpdate;

			// Nothing below (no collider hit) leaves the dust as it is.
			if(!Physics.Raycast(this.transform.position, Vector3.down, out hitDown)){
				return;
			}

			if(hitDown.collider.sharedMaterial == materialAsfalto){


			}else if(hitDown.collider.sharedMaterial == materialOffRoad){

				// velo times 3.6 gives km/h; at 130 km/h speed is 2 and emission 40, at 65 km/h
				// 1.5 and 20.
				particulaPoeira.startSpeed = (mDrivetrain.velo*3.6f)/130f+1;
				particulaPoeira.emissionRate = ((mDrivetrain.velo*3.6f)/130f)*40f;
			}



		}
	
	}
}

using UnityEngine;

public class RotacionaObjeto : MonoBehaviour {
	public Vector3 vel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// vel is in degrees per second per axis; deltaTime keeps the rate independent of frame
		// rate.
		transform.Rotate (vel * Time.deltaTime);
	}
}

using UnityEngine;

public class PosicionaObjeto : MonoBehaviour {
	public Transform objPos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the world pose every frame; objPos must be assigned.
		transform.position = objPos.transform.position;
		transform.rotation = objPos.transform.rotation;
	}
}

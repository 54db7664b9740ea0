using UnityEngine;

public class UnParent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Detaches to scene root so the parent's later movement no longer carries this object.
		transform.parent = null;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

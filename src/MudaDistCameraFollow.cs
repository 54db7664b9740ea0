using UnityEngine;

public class MudaDistCameraFollow : MonoBehaviour {
	public float myFollowDistance = 24.0f;

	// Use this for initialization
	void Start () {
        // Needs an object named "CameraPrincipal"; without it Find returns null and Start throws.
        GameObject.Find("CameraPrincipal").SendMessage("NovaDistancia", myFollowDistance);
	}
	
	// Update is called once per frame
	void Update () {
	}
}

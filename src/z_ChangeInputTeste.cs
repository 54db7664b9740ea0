using UnityEngine;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class z_ChangeInputTeste : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Hold Z and press X for mouse input, or V for axis input; both disable MobileControlDorvenix.
        if ((Input.GetKey(KeyCode.Z)) && (Input.GetKeyDown(KeyCode.X)))
        {
            // CarDynamics and MobileControlDorvenix must be on this same GameObject.
            GetComponent<CarDynamics>().SetController("mouse");
            GetComponent<MobileControlDorvenix>().enabled = false;
            Debug.Log("Teste Troca Controle " + GetComponent<CarDynamics>().controller);
        }

        if ((Input.GetKey(KeyCode.Z)) && (Input.GetKeyDown(KeyCode.V)))
        {
            GetComponent<CarDynamics>().SetController("axis");
            GetComponent<MobileControlDorvenix>().enabled = false;
            Debug.Log("Teste Troca Controle " + GetComponent<CarDynamics>().controller);
        }
    }
}

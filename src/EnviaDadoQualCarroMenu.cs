using UnityEngine;

/// <summary>
/// Registers this object as the player's car with the pause menu.
/// </summary>
public class EnviaDadoQualCarroMenu : MonoBehaviour {

	public TelaPause menu;

	// Use this for initialization
	void Start () {

		menu = (TelaPause) FindObjectOfType(typeof(TelaPause));

		menu.carroPlayer = this.gameObject;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

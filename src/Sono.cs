using UnityEngine;

/// <summary>
/// How long the driver has been awake, in game time.
/// </summary>
public class Sono : MonoBehaviour {

	public float tempoAcordado;

	void Update () {
		tempoAcordado += Time.deltaTime;
	}
}

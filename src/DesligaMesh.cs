/*
 * Hides this object's renderer when it loads, while the object itself stays active.
 */
using UnityEngine;

public class DesligaMesh : MonoBehaviour {

	void Awake () {

		GetComponent<Renderer>().enabled = false;
		

	}
}

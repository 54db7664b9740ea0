using UnityEngine;

public class MudaSky : MonoBehaviour {

	public GameObject[] sky;
	public int qualSky;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < sky.Length; i++)
		{
			sky[i].SetActive(false);
		}


		// The first sky starts active and qualSky is not reset, so the first TrocaSky call moves
		// to index qualSky + 1. The array must not be empty.
		sky[0].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void TrocaSky()
	{
		qualSky++;
		// Wraps back to the first sky after the last one.
		if (qualSky >= sky.Length)
		{
			qualSky = 0;
		}

		for (int i = 0; i < sky.Length; i++)
		{
			sky[i].SetActive(false);
		}

		sky[qualSky].SetActive(true);
	}
}

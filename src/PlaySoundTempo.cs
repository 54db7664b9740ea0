using UnityEngine;

public class PlaySoundTempo : MonoBehaviour {
	public float intervalo = 15f;
	private float currentTempo;
	public AudioClip[] sons;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// currentTempo starts at 0, so a clip plays on the first frame and then every intervalo
		// seconds. sons must not be empty.
		if (Time.time > currentTempo) 
		{
			currentTempo = Time.time + intervalo;
			GetComponent<AudioSource>().PlayOneShot(sons[Random.Range(0, sons.Length)]);
		}
	}
}

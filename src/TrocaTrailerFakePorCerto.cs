/*
 * Every 0.5 seconds, checks whether the kingpin is within 0.5 units of the object named
 * "PosQuintaRoda". When it is, this spawns trailerCerto and destroys this object.
 */
using UnityEngine;

public class TrocaTrailerFakePorCerto : MonoBehaviour {

	public Transform pinoRei;
	public GameObject quintaRoda;

	public Transform trailerCerto;

	float tempoAtual;
	float tempoVerifica = 0.5f;
	// Use this for initialization
	void Start () {

		quintaRoda = GameObject.Find("PosQuintaRoda");
	}
	
	// Update is called once per frame
	void Update () {

		if(tempoAtual < Time.time){

			tempoAtual = Time.time + tempoVerifica;

			if(Vector3.Distance(pinoRei.position, quintaRoda.transform.position) < 0.5f){

				Instantiate(trailerCerto);

				Destroy(gameObject);
			}


		}
		
	}
}

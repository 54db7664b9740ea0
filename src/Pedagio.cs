/*
 * Runs a toll gate. A player or traffic car entering sets estado 1, which turns the barrier until
 * a counter reaches 90 and then holds at 2. Exiting sets 3, which turns it back until the counter
 * reaches 0. A player is charged at most once per 30 seconds.
 */
using UnityEngine;

public class Pedagio : MonoBehaviour {
	public GameObject cancela;
	public GameObject colisaoCancela;
	public Vector3 rotSpeed;
    public int estado = 0;
	private float atualFinalRot = 0.0f;
	private float finalRot = 90.0f;
	public float nRotSpeed = 5.0f;
	public float tempoPagarDeNovo;
    public float precoPorEixo = 11.2f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (estado == 1) 
		{
			// The barrier turns at rotSpeed per second while the counter advances at nRotSpeed, so
			// the swing lasts 90/nRotSpeed seconds, 18 at the default 5.
			cancela.transform.Rotate(new Vector3(rotSpeed.x * Time.deltaTime, rotSpeed.y * Time.deltaTime, rotSpeed.z * Time.deltaTime));		
			if (atualFinalRot < finalRot) 
			{
				atualFinalRot += nRotSpeed * Time.deltaTime;
			}else{
				estado = 2;
			}		
		} else if (estado == 3) 
		{
			cancela.transform.Rotate(new Vector3(-rotSpeed.x * Time.deltaTime, -rotSpeed.y * Time.deltaTime, -rotSpeed.z * Time.deltaTime));
			if (atualFinalRot > 0.0f) 
			{
				atualFinalRot -= nRotSpeed * Time.deltaTime;
			}else{		
				estado = 0;
			}	
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player") {
            estado = 1;
            if (Time.time > tempoPagarDeNovo)
            {
                PagaPedagio();
                tempoPagarDeNovo = Time.time + 30.0f;
            }
		}

		if (other.tag == "TrafficCar") {
			estado = 1;
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.tag == "Player") {
			estado = 3;
		}

		if (other.tag == "TrafficCar") {
			estado = 3;
		}
	}

	public void PagaPedagio()
	{
        // Six axles at 11.2 each come to 67.2 per pass.
        FindObjectOfType<Controles>().Subtrai(precoPorEixo * 6);
	}
}

/*
 * Polls each frame for "PontoCargaVisivel". Once it is found, this object snaps onto it, parents
 * to it, sets the parent rigidbody mass to pesoTotalCarga, registers with Fretes as mCarretaAtual
 * and sends EnviaEixo. jaAjustei limits that setup to one run.
 */
using UnityEngine;

public class PosicionaCargaVisivel : MonoBehaviour {
	public Transform objCarga;

	public bool jaAjustei = false;
    public float pesoTotalCarga = 19000f;

	// Use this for initialization
	void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(objCarga == null)
        {
            GameObject pontoCarga = GameObject.Find("PontoCargaVisivel");
            if(pontoCarga){
                objCarga = pontoCarga.transform;
            }
            Debug.Log("Vendo se tenho o objCarga " + Random.Range(0, 1000));
		}else{
			if(!jaAjustei)
			{
	        Debug.Log("Tenho objCarga no CargaVisivel");
				transform.position = objCarga.transform.position;
				transform.rotation = objCarga.transform.rotation;
				transform.parent = objCarga.transform;
				objCarga.transform.parent.GetComponent<Rigidbody>().mass = pesoTotalCarga;
				FindObjectOfType<Fretes>().mCarretaAtual = gameObject;
				objCarga.transform.parent.gameObject.SendMessage("EnviaEixo");
				jaAjustei = true;
			}
		}
	}

	public void LimpaObjeto()
	{
		// Releasing the cargo leaves the parent body at a fixed mass of 10000.
		objCarga.transform.parent.GetComponent<Rigidbody>().mass = 10000f;

	}
}

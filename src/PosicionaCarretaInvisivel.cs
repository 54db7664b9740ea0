/*
 * Finds the truck through its Drivetrain and does a one-time setup of mass, registration with
 * Fretes and EnviaEixo. After that it copies the truck's pose every frame.
 */
using UnityEngine;

public class PosicionaCarretaInvisivel : MonoBehaviour {
	public GameObject objPos;
	public bool jaAjustei = false;
    public float pesoTotalCarga = 20000f;
	public float pesoVazio = 12000f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    	{
		if(objPos == null)
        {
		Debug.Log("Estou no PosicionaCarretaInvisivel dizendo que não tenho o objPos " + Random.Range(0, 1000));
			Drivetrain caminhao = FindObjectOfType<Drivetrain>();
			if(caminhao){
				objPos = caminhao.gameObject;
			}
		}else{
			if(!jaAjustei)
			{
				objPos.GetComponent<Rigidbody>().mass = pesoTotalCarga;
			// With no parent, this object follows the truck only through the pose copy below, not
			// through the hierarchy.
			transform.parent = null;
			FindObjectOfType<Fretes>().mCarretaAtual = gameObject;
			objPos.SendMessage("EnviaEixo");
            		jaAjustei = true;
			}
			transform.position = objPos.transform.position;
			transform.rotation = objPos.transform.rotation;
		}
	}

	public void LimpaObjeto()
	{
	// Sets the truck body back to pesoVazio, 12000 by default.
	objPos.GetComponent<Rigidbody>().mass = pesoVazio;

	}
}

using UnityEngine;

public class DORVENIX_Trailer : MonoBehaviour {

	Rigidbody myRigidyBody;
	public WheelCollider[] wheels;		// 0 préesquerda, 1 - prédireita, 2 -esquerda e 3 - direita
	public Transform[] rodas;		// os objetos das rodas para acompanhar o wheelcollider
	public Transform cog;			// Posição do centro do carro
	public int torqueFreio = 1000;
	private bool statusFreio = false;
	private bool statusRe = false;
	public GameObject luzFreios;
	public GameObject luzRe;
	public GameObject[] setaDir;
	public GameObject[] setaEsq;
	public float myFollowDistance = 25f;
	public Controles guiControles;

	// Use this for initialization
	void Start () {
		myRigidyBody = GetComponent<Rigidbody>();
		myRigidyBody.centerOfMass = cog.localPosition;
		if (luzFreios)
		{
			luzFreios.SetActive(false);
		}
		if (luzRe)
		{
			luzRe.SetActive(false);
		}
		for (int i = 0;i < setaDir.Length; i++)
		{
			setaDir[i].SetActive(false);
		}
		for (int i = 0;i < setaEsq.Length; i++)
		{
			setaEsq[i].SetActive(false);
		}
		
		
		foreach (WheelCollider wc in wheels) 		// aplica torque/angulo individuais em cada roda, assim irraiza no mundo
		{
			// A tiny motor torque paired with full brake holds the trailer still until the first
			// update.
			wc.motorTorque = 0.1f;	// aplica power for rear wheels
			wc.brakeTorque = torqueFreio;						
		}
		
		// Needs a Controles object in the scene and an object named CameraPrincipal that handles
		// NovaDistancia; without them this fails.
		guiControles = FindObjectOfType(typeof(Controles)) as Controles;		// informar se tem controles na tela
		GameObject.Find("CameraPrincipal").SendMessage("NovaDistancia", myFollowDistance);
	}
	
	// Update is called once per frame
	void Update () {
		AtualizaRodas();	// rotaciona as rodas individualmente
	}
	
	private void AtualizaRodas()
	{
		int i = 0;
		float acel = 0;
		// Accelerate takes priority over brake when both exceed 0.1.
		if (guiControles.acel > 0.1f)
		{
			acel = 1;
		}
		else if (guiControles.freio > 0.1f)
		{
			acel = -1;
		}
		else
		{
			acel = 0;
		}
		foreach (WheelCollider wc in wheels) 		// aplica torque/angulo individuais em cada roda, assim irraiza no mundo
		{
			wc.motorTorque = acel * 0.1f;	// aplica power for rear wheels
			
			// acel is only -1, 0 or 1, so this is true exactly when braking.
			if (acel < -0.2f)
			{
				wc.brakeTorque = torqueFreio * Mathf.Abs(acel);
				// The brake light is toggled only when the state changes, not every wheel and
				// frame.
				if (!statusFreio) 
				{
					statusFreio = true;
					if (luzFreios)
					{
						luzFreios.SetActive(statusFreio);
					}
				}
			}
			else
			{
				wc.brakeTorque = 0;
				if (statusFreio)
				{
					statusFreio = false;
					if (luzFreios)
					{
						luzFreios.SetActive(statusFreio);
					}
				}
			}
			
			Quaternion quat;
			Vector3 position;
			
			wc.GetWorldPose(out position, out quat);				// retorna o quat para poder manipular a rotação
			// rodas must have at least as many entries as wheels.
			rodas[i].position = position;
			rodas[i].rotation = quat;

			i++;
		}	
	}
}

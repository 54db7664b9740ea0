using UnityEngine;

public class RearWheelDrive : MonoBehaviour 
{	
	WheelCollider[] wheels;		// variavel que guarda as rodas
	public float maxAngle = 30;	// angulo maximo da direção
	public float maxTorque = 300;	// torque ou aceleração maximo
	public GameObject wheelShape;	// objeto visualizado como roda

	// inicia script
	public void Start()
	{
		// Collects every WheelCollider under this object once; colliders added later are not
		// driven.
		wheels = GetComponentsInChildren<WheelCollider>();	// carrega wheelcolliders no objeto
		// loop para checar todas as rodas
		for (int i = 0; i < wheels.Length; ++i) 
		{
			var wc = wheels [i];
			
			if (wheelShape != null) 							// se estiver definido uma wheelshape
			{
				var ws = Instantiate (wheelShape);				// cria instancia da roda
				ws.transform.parent = wc.transform;				// define referencia de wheelcollider
			}
		}
	}

	// atualiza todo frame
	public void Update()
	{
		float angle = maxAngle * Input.GetAxis("Horizontal");		// angulo baseado no input x 
		float torque = maxTorque * Input.GetAxis("Vertical");		// torque baseado no input y
		foreach (WheelCollider wheel in wheels)						// aplica torque/angulo individuais em cada roda, assim irraiza no mundo
		{
			// Wheels exactly at z 0 are neither steered nor driven.
			if (wheel.transform.localPosition.z > 0) 				// verica todos os wheelcollider
			{
				wheel.steerAngle = angle;							// aplica angulo no eixo de frente
			}
			
			if (wheel.transform.localPosition.z < 0) 				// verica todos os wheelcollider
			{
				wheel.motorTorque = torque;							// aplica power for rear wheels
			}
			
			if(wheelShape) 											// se wheelshape instanciada
			{
				Quaternion quat;									// gira a wheelshape
				Vector3 position;
				wheel.GetWorldPose(out position, out quat);			// retorna o quat para poder manipular a rotação
				// Assumes the wheel shape is the collider's first child, which Start creates when
				// wheelShape is set.
				var trans = wheel. transform.GetChild(0);  			// wheelshape eh definida como 0 no wheelcollider
                trans.position = position;
                trans.rotation = quat;
			}
		}
	}
}

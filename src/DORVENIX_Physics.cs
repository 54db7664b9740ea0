using UnityEngine;


public class DORVENIX_Physics : MonoBehaviour 
{		
	private Rigidbody myRigidyBody;
	public WheelCollider[] wheels;		// 0 préesquerda, 1 - prédireita, 2 -esquerda e 3 - direita
	public Transform[] rodas;		// os objetos das rodas para acompanhar o wheelcollider
	public eixo rodasFrente;
	public eixo rodasTras;
	public eixo[] outrasRodas;
	public Transform posEixoFrente;
	public Transform posEixoTras;
	private bool subida;
	private float tempoVerSubida;	// próxima checagem de subida

	public float maxAngle = 30;		// ângulo das rodas
	public float angleInput;
	private float mTorque;
	public float maxTorque = 300;	// máxima aceleração/freada
	public float decreaseTorque = 10;	// reduz a potência a cada troca de marcha
	public float tempoIncreaseTorque = 10;
	public GameObject wheelShape;	// para usar mesh nas rodas
	public float minRpm = 500;		// menor rotação do motor
	public float maxRpm = 2500;		// maior rotação do motor
	public float maxSpeed = 130;
	public float torqueFreio = 1000;
	public float tempoCentraliza = 0.3f;
	public float maxAngularDrag = 0.2f;
	public float minDrag = 0.03f;
	public float maxDrag = 0.2f;
	
	// --**-- MARCHAS --**--
	// shift = mudar marcha
	public float[] gearRatios;		// multiplica as marchas
	public float[] maxSpeedGear;	// velocidade máxima em cada marcha
	public int gear = 0;			// marcha atual
	public float finalDriveRatio;	// não implementada ainda
	public bool automatic = true;
	public int shiftUpRpm = 1500;		// troca de marcha para cima
	public int shiftUpRpmSubida = 1950;
	public int shiftDownRpm = 900;		// troca de marcha para baixo
	public float timeShifting = 0.5f;	// tempo de processamento da marcha
	public float rpm;					// rotação baseado no wheelCollider
	public float myRpm;					// rotação para usar no som
	public float currentTorque;		// aceleração baseada no input atual
	public float speed;				// velocidade para teste
	public float speedRoda;
	private float timeMarchas;

	public WheelCollider wheelRpm;	// para poder mostrar o rpm no hud
	public Transform cog;			// Posição do centro do carro

	public AudioSource somMotor;	// som do motor
	private bool changingGear = false;	// troca de marcha
	public float angle;			// angulo das rodas

	public SmokeDORVENIX smoke;
	
	public void Start() 
	{
		myRigidyBody = GetComponent<Rigidbody>();
		myRigidyBody.centerOfMass = cog.localPosition;
		for (int m = 0; m < gearRatios.Length; m++) 
		{
			// cria a velocidade máxima para cada marcha dividindo pela marcha
			maxSpeedGear[m] = Mathf.Abs(maxSpeed/gearRatios[m]);
		}
		
		// Keeps the starting maxTorque so downshifts and the stop reset can restore it after
		// upshifts have lowered it.
		mTorque  = maxTorque;	// aceleração atual = máxima aceleração
	}
	public void Update() 
	{
		VerificaSubida();

		speed = myRigidyBody.velocity.magnitude * 3.6f;			// converter para KM/Hora

		// esquerda -1 a 1 direita
		angleInput = (Input.mousePosition.x - Screen.width * 0.5f) / Screen.width * 2;		// calcula a porcentagem da posicao do mouse 
		angle = maxAngle * angleInput;												// angulo baseado na posicao do mouse
		
		// speed/maxSpeed is not clamped here, but Lerp clamps t, so above maxSpeed the drags stay
		// at their maximum.
		myRigidyBody.angularDrag = Mathf.Lerp(0,maxAngularDrag, speed/maxSpeed);		// evita que o carro rode muito
		myRigidyBody.drag = Mathf.Lerp(minDrag,maxDrag, speed/maxSpeed);				// arrasto em contato com o chão
		
		// ** -- CALCULOS DE RPM / TORQUE E MARCHAS
		float acel = 0;
		if(Input.GetKey(KeyCode.Mouse0))
		{
			acel = 1;
		}
		else if(Input.GetKey(KeyCode.Mouse1))
		{
			acel = -1;
		}
		else
		{
			acel = 0;
		}

			// This torque is provisional: the block further down overwrites currentTorque every
			// frame before it reaches the wheels.
			if (acel > 0)
			{
				if (speed > (maxSpeedGear[gear]*0.80f))
				{
					currentTorque = 0;
				}
				else
				{
					currentTorque = maxTorque * gearRatios[gear] * acel * (speed/maxSpeedGear[gear]);
				}
			}
			else
			{
				currentTorque = 0;
			}

		rpm = wheelRpm.rpm;
		// Wheel rpm is scaled by the current ratio; speedRoda is derived from it but nothing here
		// reads it.
		rpm = rpm * gearRatios[gear];
		speedRoda = (((2f * wheelRpm.radius * Mathf.PI * 60) / 1000) * rpm);
		
		// In gear 1 engine rpm is not tied to speed: it rises or falls 1000 per second and is held
		// between minRpm and maxRpm.
		if (gear == 1)
		{
			if (acel > 0)
			{
				myRpm += 1000 * Time.deltaTime * acel;
			}
			else
			{
				myRpm -= 1000 * Time.deltaTime;				// baixa rapidamente
			}
			if (myRpm > maxRpm)
			{
				myRpm = maxRpm;
			}
			if (myRpm < minRpm)
			{
				myRpm = minRpm;
			}
		}
		else
		{
			myRpm = minRpm + (speed / maxSpeedGear[gear]) * (maxRpm - minRpm);		
			// calcula rpm baseado na velocidade e marcha
		}

		if (timeMarchas < Time.time)
		{
			changingGear = false;
		}

		// Automatic shifting only runs from gear 2 up and outside a shift lockout, so gears 0 and 1
		// are changed only with the keys.
		if (automatic && gear >= 2 && !changingGear)
		{
			if (subida)
			{
				if (myRpm > shiftUpRpmSubida && gear < gearRatios.Length - 1 )
				{						 
						// Below gear 7 an upshift skips a gear, e.g. 2 to 4, but stops at the last
						// one; from 7 on it steps by one. Each upshift lowers maxTorque by
						// decreaseTorque.
						if (gear < 7)
						{
							gear = Mathf.Min(gear + 2, gearRatios.Length - 1);				// terceira marcha
						}
						else
						{
							gear++;
						}
						
						maxTorque -= decreaseTorque;
						changingGear = true;
						// On a climb the lockout lasts only half of timeShifting.
						timeMarchas = Time.time + timeShifting/2;
				}
			}
			else
			{
					if (myRpm > shiftUpRpm && gear < gearRatios.Length - 1  )		// gear < numero de modelos em gearRatios
					{						
						if (gear < 7)
						{
							gear = Mathf.Min(gear + 2, gearRatios.Length - 1);				// terceira marcha
						}
						else
						{
							gear++;
						}
						maxTorque -= decreaseTorque;
						changingGear = true;
						timeMarchas = Time.time + timeShifting;
					}
			}

			// Downshift stops at gear 2; each one gives back decreaseTorque, capped at the
			// starting torque.
			if (gear > 2 && myRpm < shiftDownRpm)
			{
				gear--;
				changingGear = true;				// pra não trocar de novo imediatamente
				timeMarchas = Time.time + timeShifting;
				maxTorque += decreaseTorque;
				if (maxTorque > mTorque)
				{
					maxTorque = mTorque;
				}
			}
		}

		if (!changingGear)
		{
			// Manual shifts are ignored while a shift lockout is running.
			if ( Input.GetKeyDown(KeyCode.F) && gear < gearRatios.Length -1)
			{
				if (gear < 7)
				{
					gear = Mathf.Min(gear + 2, gearRatios.Length - 1);				// terceira marcha
				}
				else
				{
					gear++;
				}

				maxTorque -= decreaseTorque;
				changingGear = true;				// pra não trocar de novo imediatamente
				timeMarchas = Time.time + timeShifting;
			}
			
			if (Input.GetKeyDown(KeyCode.V) && gear > 0)
			{
				gear--;
				changingGear = true;				// pra não trocar de novo imediatamente
				timeMarchas = Time.time + timeShifting;
				maxTorque += decreaseTorque;
				if (maxTorque > mTorque)
				{
					maxTorque = mTorque;
				}
			}
		}
		else		// estah trocando a marcha, desmarca aceleração e baixa as rpm
		{
			acel = 0;
			myRpm -= 1000 * Time.deltaTime;
		}
		
		if (acel > 0)
		{
			if (speed > (maxSpeedGear[gear]*0.92f))		// maxima velocidade antes de puxar no fim da velocidade
			{
				currentTorque = 0;
			}
			else
			{
				float torqueA = maxTorque * gearRatios[gear];
				// Gears above 1 drive forward and gear 0 drives backward; gear 1 gets no new value
				// here, so it keeps the torque left from the first block.
				if (gear > 1)
				{
					currentTorque = (maxTorque + ((torqueA/2) * Time.deltaTime / tempoIncreaseTorque));		// buscar o torque total
				}
				else if ( gear == 0 )
				{
					currentTorque = -(maxTorque + ((torqueA/2) * Time.deltaTime / tempoIncreaseTorque));		// buscar o torque total
				}
			}
		}
		else
		{
			currentTorque = 0;
			myRpm -= 1000 * Time.deltaTime;
		}

		// Almost stopped in a higher gear: falls back to gear 2 and restores full torque.
		if (speed < 1)		// volta para a primeira marcha
		{
			if (gear > 2)
			{
				gear = 2;
				changingGear = true;
				timeMarchas = Time.time + timeShifting;
				maxTorque = mTorque;
			}
		}
		
		// ** -- CICLO CIMA DAS RODAS
		int i = 0;
		foreach (WheelCollider wc in wheels) 		// aplica torque/angulo individuais em cada roda, assim irraiza no mundo
		{
			// Wheels ahead of the body origin are treated as the front axle and steered.
			if (wc.transform.localPosition.z > 0) 
			{
				wc.steerAngle = angle;				// aplica angulo no eixo de frente
			}
			
			if (acel < 0)
			{
				wc.brakeTorque = torqueFreio * Mathf.Abs(acel);
				// Only entries from index 2 on are driven, so the first two wheels array entries
				// must be the front pair; rodas must match wheels one to one.
				if (i > 1)									// vou fazer tração nas rodas traseiras
				{
					wc.motorTorque = -currentTorque/5;
				}
			}
			else
			{
				wc.brakeTorque = 0;
				
				if (i > 1)									// vou fazer tração nas rodas traseiras
				{
					wc.motorTorque = currentTorque;
				}
			}

			Quaternion quat;
			Vector3 position;
			
			wc.GetWorldPose(out position, out quat);				// retorna o quat para poder manipular a rotação
			rodas[i].position = position;
			rodas[i].rotation = quat;
			i++;

			// Clamp and sound update run once per wheel; the result is the same as running them
			// once.
			if (myRpm > maxRpm)
			{
				myRpm = maxRpm;
			}
			
			SomMotor(acel);
		}
	}
	private void VerificaSubida()
	{
		// se tiver configurado eixo e o tempo para checar for maior que o atual
		// checa se o eixo de frente ta mais alto que o de tras
		if (posEixoFrente && posEixoTras)
		{
			if ( tempoVerSubida < Time.time )
			{
				// The front axle counts as higher only by more than 0.1 units, and the test runs
				// at most once a second to avoid flipping on bumps.
				if (posEixoFrente.position.y > posEixoTras.position.y + 0.1f)
				{
					subida = true;
				}
				else
				{
					subida = false;
				}
				tempoVerSubida = Time.time + 1;
			}
		}
	}

	void FixedUpdate()
	{
		// Smoke reads myRpm set in Update, so it follows the last rendered frame.
		smoke.Main(this);										// atualiza a fumaça de escape
	}

	void SomMotor(float ac)
	{
		if (changingGear)
		{
			ac = 0;
		}
		somMotor.volume = 0.7f + (0.3f * ac);
		// Pitch spans 0.5 at zero rpm to 1.5 at maxRpm; volume is 0.4 when braking, 0.7 coasting
		// and 1.0 accelerating.
		somMotor.pitch = 0.5f + 1f * (myRpm / maxRpm);
	}
}

[System.Serializable]
public class eixo
{
	public WheelCollider wcLeft;
	public WheelCollider wcRight;
	public int steer;
	public bool powered;
	public int torqueBrake;
	public bool handBrake;
}

// fumaça de escape usando particula
[System.Serializable]
public class SmokeDORVENIX
{	
	/// Exhaust particle source. [optional]
	[Tooltip("Exhaust particle source. [optional]")]
	public ParticleSystem exhaust;
	
	public SmokeDORVENIX() { }			// cria o próprio construtor

	// Update smoke trails and exhaust.
	public void Main( DORVENIX_Physics controller ) {	
		if( exhaust != null ) {
			// At maxRpm the particles leave at speed 5 and at zero rpm at 1.
			exhaust.startSpeed = controller.myRpm *4 / controller.maxRpm + 1;
			// velocidade de distanciamento da fumaça

			float smokeColor = 0.6f - (controller.myRpm / (controller.maxRpm*3));
			// cor das particulas 
			exhaust.startColor = new Color(smokeColor,smokeColor,smokeColor, 1-smokeColor);
			
			exhaust.emissionRate = controller.myRpm / controller.maxRpm * 40;
			// rate = qdade de particulas
		}
	}
}

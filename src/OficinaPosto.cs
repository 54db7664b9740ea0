/*
 * Every intervalo seconds it measures the distance to "PlayerPosition". Within 4 units, with
 * Drivetrain.velo below 2, it freezes time and asks the pause screen for screen 15, and leaving
 * sends SoltaPause. LateUpdate pulses the fuel icon between minSize and maxSize.
 */
using UnityEngine;

public class OficinaPosto : MonoBehaviour {
	public GameObject player;
	public GameObject telaPause;

	public float intervalo = 5.0f;
	private float tempoAtual = 0.0f;

	public float minSize = 0.4f;
	public float maxSize = 1.0f;
	private float sizeAtual = 0.15f;
	public float velMudaTamanho = 0.1f;

	public GameObject iconeFuel;
	private int statusIconeFuel = 0;

	// Use this for initialization
	void Start () {
	player = GameObject.Find("PlayerPosition");
	telaPause = FindObjectOfType<TelaPause>().gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        if (!mDrivetrain)
        {
            mDrivetrain = FindObjectOfType<Drivetrain>();
        }
	}

	public bool estouPerto = false;
	public Drivetrain mDrivetrain;
	public float tempoAposFrete = 30.0f;

	void LateUpdate()
	{
		if (tempoAtual < Time.time) 
		{
			tempoAtual = Time.time + intervalo;
			if(player == null)
				player = GameObject.Find("PlayerPosition");
            else{
                if (Vector3.Distance(gameObject.transform.position, player.transform.position) < 4.0f) 
				{
					// While near, the check repeats every 2 seconds. Time.time stops advancing at
					// timeScale 0, so no further check fires until something else resumes time.
					tempoAtual = Time.time + 2.0f;
					estouPerto = true;
                    if (mDrivetrain.velo < 2.0f)
                    {
						Time.timeScale = 0f;
						telaPause.SendMessage("TrocaTela", 15);
                    }
				}else{
					// estouPerto makes SoltaPause go out once, on the first check after leaving,
					// rather than on every far check.
					if (estouPerto) {
						telaPause.SendMessage("SoltaPause");
						estouPerto = false;
					}	
				}				
			}
		}

		// sizeAtual starts at 0.15, already under minSize 0.4, so the first shrink frame switches
		// straight to growing. The y axis is stretched 2.5 times.
		if (statusIconeFuel == 0) 
		{
			statusIconeFuel = 1;
		} else if (statusIconeFuel == 1) 
		{
			sizeAtual = sizeAtual - (velMudaTamanho * Time.deltaTime);
			iconeFuel.transform.localScale = new Vector3(sizeAtual, sizeAtual*2.5f, sizeAtual);

			if (sizeAtual <= minSize) {
				statusIconeFuel = 2;
			}
		} else if (statusIconeFuel == 2) 
		{
			sizeAtual = sizeAtual + (velMudaTamanho * Time.deltaTime);
			iconeFuel.transform.localScale = new Vector3(sizeAtual, sizeAtual*2.5f, sizeAtual);

			if (sizeAtual >= maxSize) {
				statusIconeFuel = 0;
			}
		}	
	}
}

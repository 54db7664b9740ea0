/*
 * Runs a fuel station. Every intervaloVerifica seconds, Update calls VerificaDistancia, which
 * finds the player and tank lazily. When the truck is within 10 units and missing more than 5
 * fuel, it shows the stop prompt, or once the truck has stopped it fills and opens the Controles
 * fuel screen. LateUpdate pulses the station icon.
 */
using UnityEngine;

public class PostoCombustivel : MonoBehaviour {
	// Use this for initialization
	
	FuelTank tanqueCaminhao;
	
    public GameObject iconeFuel;
    private int statusIconeFuel = 0;
    public float minSize = 0.4f;
    public float maxSize = 1f;
    private float sizeAtual = 1f;
    public float price = 2.5f;

    public float quantidadeEncher;
    public float quantidadeAtual;

    Controles guiPrincipal;

	void Awake(){
	}
	
	void Start () {
		guiPrincipal = FindObjectOfType(typeof(Controles)) as Controles;
	}
	
	// Update is called once per frame
	
	GameObject playerPosition;

    float tempoAtualDist;
    /// <summary>
    /// 0 means the fuel screen may open. 1 means it has just opened, and the next check resets the
    /// value to 0 and hides the prompt.
    /// </summary>
    int statusTelaComb = 0;
    public float tempoAtualizacaoDistancia = 1f;

    public float intervaloVerifica = 5.0f;
    float atualIntervalo;

    Drivetrain drivetrain;

	void Update () {
        if(atualIntervalo < Time.time)
        {
            VerificaDistancia();
            atualIntervalo = Time.time + intervaloVerifica;
        }

        if (!drivetrain)
        {
            drivetrain = FindObjectOfType(typeof(Drivetrain)) as Drivetrain;
        }
	}

    void VerificaDistancia()
    {
        // Until both the player position and the tank are found, each call only looks them up, and
        // the distance check starts on the following call.
        if (playerPosition && tanqueCaminhao)
        {
            if (statusTelaComb == 0)
            {
                if (tempoAtualDist < Time.time)
                {
                    tempoAtualDist = Time.time + tempoAtualizacaoDistancia;
                    float dist = Vector3.Distance(transform.position, playerPosition.transform.position);
                    if (dist < 10.0f)
                    {
                        // For example, capacity 400 minus 350 held gives 50 missing, which at
                        // price 2.5 shows a total of 125.00.
                        quantidadeEncher = tanqueCaminhao.tankCapacity - tanqueCaminhao._currentFuel;
                        // The factor 3.6 turns m/s into km/h. Above 1 km/h the truck counts as
                        // moving and is asked to stop.
                        if ((drivetrain.velo*3.6f) > 1.0f)
                        {
                            if (quantidadeEncher > 5f)
                            {
                                guiPrincipal.frasePararVeiculo.SetActive(true);
                            }
                        }
                        else
                        {
                            if (quantidadeEncher > 5f)
                            {
                                // Pushes the next distance check 5 seconds further out. If the
                                // screen opens at time t, tempoAtualDist becomes t+6. The check at
                                // t+5 resets statusTelaComb, and the check at t+10 can reopen the
                                // screen if the truck is still short of fuel.
                                tempoAtualDist += 5f;
                                guiPrincipal.frasePararVeiculo.SetActive(false);
                                statusTelaComb = 1;
                                guiPrincipal.combustivelPreco = price;
                                guiPrincipal.quantidadeParaEncher = quantidadeEncher;
                                guiPrincipal.totalCombustivel = price * quantidadeEncher;
                                guiPrincipal.textPrecoComb.text = price.ToString("0.00");
                                guiPrincipal.textTotalComb.text = guiPrincipal.totalCombustivel.ToString("0.00");

                                guiPrincipal.TrocaTela(1);
                            }
                        }
                    }
                    else
                    {
                        if(dist > 5f)
                        {
                            guiPrincipal.frasePararVeiculo.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                statusTelaComb = 0;
                guiPrincipal.frasePararVeiculo.SetActive(false);
            }
        }else{
            playerPosition = GameObject.Find("PlayerPosition");
            tanqueCaminhao = FindObjectOfType(typeof(FuelTank)) as FuelTank;
        }
    }
	
	// Update is called once per frame
	void LateUpdate ()
    {
        if (statusIconeFuel == 0)
        {
            statusIconeFuel = 1;
        }
        else if (statusIconeFuel == 1)
        {
            // The rate is fixed at 0.5 per second, so going from 1 to 0.4 takes about 1.2 seconds
            // each way. The y axis is stretched 2.5 times.
            sizeAtual = sizeAtual - (0.5f * Time.deltaTime);
            iconeFuel.transform.localScale = new Vector3(sizeAtual, sizeAtual*2.5f, sizeAtual);

            if (sizeAtual <= minSize)
            {
                statusIconeFuel = 2;
            }
        }
        else if (statusIconeFuel == 2)
        {
            sizeAtual = sizeAtual + (0.5f * Time.deltaTime);
            iconeFuel.transform.localScale = new Vector3(sizeAtual, sizeAtual*2.5f, sizeAtual);

            if (sizeAtual >= maxSize)
            {
                statusIconeFuel = 0;
            }
        }
	}
}

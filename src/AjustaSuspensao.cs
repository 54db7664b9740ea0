/*
 * Loads, adjusts and saves the suspension travel of the player's truck axles. For at most
 * tentativas frames, Update searches for a MobileCarController and takes its CarDynamics and
 * Axles. On a later frame it puts the front and rear axles in slot 0 of rodasFrente and rodasTras
 * and any extra axles in slot 1, sets each travel from PlayerPrefs or padrao, and applies them
 * once. UI buttons then step travel by 0.02 within limits and reapply it, and BotaoSalvar writes
 * the values under the same keys that Update reads.
 */
using UnityEngine;

public class AjustaSuspensao : MonoBehaviour
{
    public Axles eixos;
    public Wheel[] rodas;
    public CarDynamics mCarDynamics;

    /// <summary>
    /// Set once the axles are loaded, so that Update does not read PlayerPrefs again and overwrite
    /// changes made with the buttons.
    /// </summary>
    public bool jaPegueiEixos;

    /// <summary>
    /// Slot 0 holds the main axle and slot 1 an extra axle on that side, so each array needs two
    /// slots whenever extra axles exist.
    /// </summary>
    public Axle[] rodasFrente;
    public Axle[] rodasTras;

    /// <summary>
    /// These stay hidden unless an extra axle on that side is found.
    /// </summary>
    public GameObject botoesFrenteAdicional;
    public GameObject botoesTrasAdicional;
    public bool temAdicionalFrente;
    public bool temAdicionalTras;

    public GameObject telaSuspensao;
    public TelaPause mTelaPause;

    /// <summary>
    /// Each frame of the search uses up one attempt, whether or not it succeeds. Once this reaches
    /// zero the search stops and nothing is ever loaded.
    /// </summary>
    public int tentativas = 10;

    /// <summary>
    /// Raising stops at limiteCimaFrente for front axles and at limiteCima for rear axles; lowering
    /// stops at limiteBaixo on both. padrao is used when nothing is saved and when the player
    /// resets.
    /// </summary>
    public float limiteCimaFrente = 0.5f;
    public float limiteCima = 0.6f;
    public float limiteBaixo = 0.04f;
    public float padrao = 0.25f;

    /// <summary>
    /// Taken from the truck GameObject's name and built into every PlayerPrefs key, so each truck
    /// name keeps its own settings.
    /// </summary>
    public string nomeCaminhao = string.Empty;

    void Start()
    {
        botoesTrasAdicional.SetActive(false);
        botoesFrenteAdicional.SetActive(false);
    }

    public void CarregarConfig()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!mCarDynamics)
        {
            if (tentativas > 0)
            {
                // FindObjectOfType returns null until a MobileCarController exists; that frame
                // still uses up one attempt.
                MobileCarController mCarController = FindObjectOfType<MobileCarController>();
                if (mCarController)
                {
                    mCarDynamics = mCarController.GetComponent<CarDynamics>();
                }
                if (mCarDynamics)
                {
                    eixos = mCarDynamics.GetComponent<Axles>();

                    nomeCaminhao = mCarDynamics.gameObject.name;
                }
                tentativas--;
            }
        }
        else
        {
            // This branch runs only on a frame after mCarDynamics was found, never on the same
            // frame as the search.
            if (!jaPegueiEixos)
            {
                // While eixos is missing, jaPegueiEixos stays false and this check repeats every
                // frame.
                if (eixos)
                {
                    rodasFrente[0] = eixos.frontAxle;
                    // For a truck named Truck1 the key is "mSusp_Truck1_rF0". GetFloat returns 0
                    // for a missing key, so 0 falls back to padrao.
                    float cursoFrente = PlayerPrefs.GetFloat("mSusp_" + nomeCaminhao + "_rF0");
                    if (cursoFrente != 0)
                    {
                        rodasFrente[0].suspensionTravel = cursoFrente;
                    }
                    else
                    {
                        rodasFrente[0].suspensionTravel = padrao;
                    }

                    rodasTras[0] = eixos.rearAxle;
                    float cursoTras = PlayerPrefs.GetFloat("mSusp_"+ nomeCaminhao + "_rT0");
                    if (cursoTras!=0)
                    {
                        rodasTras[0].suspensionTravel = cursoTras;
                    }
                    else
                    {
                        rodasTras[0].suspensionTravel = padrao;
                    }

                    // Each extra axle goes into slot 1 on the side chosen by souFrente. With
                    // several on one side, the last one overwrites the others.
                    if (eixos.otherAxles.Length > 0)
                    {
                        for (int i = 0; i < eixos.otherAxles.Length; i++)
                        {
                            if (eixos.otherAxles[i].souFrente)
                            {
                                rodasFrente[1] = eixos.otherAxles[i];
                                temAdicionalFrente = true;
                                botoesFrenteAdicional.SetActive(true);

                                float cursoAdicional = PlayerPrefs.GetFloat("mSusp_" + nomeCaminhao + "_rF1");
                                if (cursoAdicional != 0)
                                {
                                    rodasFrente[1].suspensionTravel = cursoAdicional;
                                }
                                else
                                {
                                    rodasFrente[1].suspensionTravel = padrao;
                                }
                                //ESSE AQUI É FRENTE

                            }
                            else
                            {
                                rodasTras[1] = eixos.otherAxles[i];
                                temAdicionalTras = true;
                                botoesTrasAdicional.SetActive(true);

                                float cursoAdicional = PlayerPrefs.GetFloat("mSusp_" + nomeCaminhao + "_rT1");
                                if (cursoAdicional != 0)
                                {
                                    rodasTras[1].suspensionTravel = cursoAdicional;
                                }
                                else
                                {
                                    rodasTras[1].suspensionTravel = padrao;
                                }
                                //ESSE AQUI É TRAS
                            }
                        }
                    }
                    else
                    {
                        botoesTrasAdicional.SetActive(false);
                        botoesFrenteAdicional.SetActive(false);
                    }

                    // Runs once, after every travel value has been set.
                    AjustaSuspensoes();

                    jaPegueiEixos = true;
                }
            }
        }
    }


    /// <summary>
    /// Pushes the current suspensionTravel values to the wheels. Every button calls this after
    /// changing a value.
    /// </summary>
    public void AjustaSuspensoes()
    {
        mCarDynamics.SetWheelsParams();
    }

    /// <summary>
    /// Example: 0.05 - 0.02 = 0.03, which is below limiteBaixo, so the travel is set to 0.04.
    /// </summary>
    public void BotaoDesceSuspensaoFrente()
    {
        if(rodasFrente[0] != null)
        {
            rodasFrente[0].suspensionTravel -= 0.02f;
            if (rodasFrente[0].suspensionTravel < limiteBaixo) { rodasFrente[0].suspensionTravel = limiteBaixo; }
        }
        AjustaSuspensoes();
    }

    public void BotaoDesceFrenteAdicional()
    {
        if (rodasFrente[1] != null)
        {
            rodasFrente[1].suspensionTravel -= 0.02f;
            if (rodasFrente[1].suspensionTravel < limiteBaixo) { rodasFrente[1].suspensionTravel = limiteBaixo; }
        }
        AjustaSuspensoes();
    }

    public void BotaoDesceSuspensaoTras()
    {
        if (rodasTras[0] != null)
        {
            rodasTras[0].suspensionTravel -= 0.02f;
            if (rodasTras[0].suspensionTravel < limiteBaixo) { rodasTras[0].suspensionTravel = limiteBaixo; }
        }
        AjustaSuspensoes();
    }

    public void BotaoDesceTrasAdicional()
    {
        if (rodasTras[1] != null)
        {
            rodasTras[1].suspensionTravel -= 0.02f;
            if (rodasTras[1].suspensionTravel < limiteBaixo) { rodasTras[1].suspensionTravel = limiteBaixo; }
        }
        AjustaSuspensoes();
    }

    /// <summary>
    /// Example: 0.49 + 0.02 = 0.51, which is clamped to limiteCimaFrente, 0.5. The rear axles clamp
    /// at 0.6 instead.
    /// </summary>
    public void BotaoSobeSuspensaoFrente()
    {
        if (rodasFrente[0] != null)
        {
            rodasFrente[0].suspensionTravel += 0.02f;
            if (rodasFrente[0].suspensionTravel > limiteCimaFrente) { rodasFrente[0].suspensionTravel = limiteCimaFrente; }
        }
        AjustaSuspensoes();
    }

    public void BotaoSobeFrenteAdicional()
    {
        if (rodasFrente[1] != null)
        {
            rodasFrente[1].suspensionTravel += 0.02f;
            if (rodasFrente[1].suspensionTravel > limiteCimaFrente) { rodasFrente[1].suspensionTravel = limiteCimaFrente; }
        }
        AjustaSuspensoes();
    }

    public void BotaoSobeSuspensaoTras()
    {
        if (rodasTras[0] != null)
        {
            rodasTras[0].suspensionTravel += 0.02f;
            if (rodasTras[0].suspensionTravel > limiteCima) { rodasTras[0].suspensionTravel = limiteCima; }
        }
        AjustaSuspensoes();
    }

    public void BotaoSobeTrasAdicional()
    {
        if (rodasTras[1] != null)
        {
            rodasTras[1].suspensionTravel += 0.02f;
            if (rodasTras[1].suspensionTravel > limiteCima) { rodasTras[1].suspensionTravel = limiteCima; }
        }
        AjustaSuspensoes();
    }

    /// <summary>
    /// Resets every filled slot to padrao. The values are kept only after BotaoSalvar.
    /// </summary>
    public void BotaoPadroes()
    {
        for (int i = 0; i < rodasTras.Length; i++)
        {
            if (rodasTras[i] != null)
            {
                rodasTras[i].suspensionTravel = padrao;
            }
        }
        for (int i = 0; i < rodasFrente.Length; i++)
        {
            if (rodasFrente[i]!= null)
            {
                rodasFrente[i].suspensionTravel = padrao;
            }
        }
        AjustaSuspensoes();
    }

    /// <summary>
    /// Closes the panel and releases the pause without saving anything.
    /// </summary>
    public void BotaoVolta()
    {
        telaSuspensao.SetActive(false);
        mTelaPause.SoltaPause();
    }

    /// <summary>
    /// The main axles are always written. A slot-1 key is written only for a side that has an extra
    /// axle in otherAxles.
    /// </summary>
    public void BotaoSalvar()
    {
        PlayerPrefs.SetFloat("mSusp_" + nomeCaminhao + "_rF0" , rodasFrente[0].suspensionTravel);
        PlayerPrefs.SetFloat("mSusp_" + nomeCaminhao + "_rT0", rodasTras[0].suspensionTravel);

        if (eixos.otherAxles.Length > 0)
        {
            for (int i = 0; i < eixos.otherAxles.Length; i++)
            {
                if (eixos.otherAxles[i].souFrente)
                {
                    PlayerPrefs.SetFloat("mSusp_" + nomeCaminhao + "_rF1", rodasFrente[1].suspensionTravel);
                }
                else
                {
                    PlayerPrefs.SetFloat("mSusp_" + nomeCaminhao + "_rT1", rodasTras[1].suspensionTravel);
                }
            }
        }
    }
}

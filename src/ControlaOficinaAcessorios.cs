/*
 * Runs an accessory shop for five part kinds (teto, buzina, para-choque, escape, antena) against a
 * money balance kept in ObscuredPrefs. Each kind follows the same cycle: its category button hides
 * every panel and shows its own, reloading bought flags from PlayerPrefs; an option button records
 * the index and previews it on the Customizacao found at runtime; the buy button charges the price
 * and stores the flag; the use button applies the part. Option counts come from the Customizacao
 * arrays, so a category button shows no options until Update has found that component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class ControlaOficinaAcessorios : MonoBehaviour
{

    public Customizacao mCustom;

    public GameObject[] botoesTeto;
    public GameObject[] botoesBuzina;
    public GameObject[] botoesParaChoque;
    public GameObject[] botoesEscape;
    public GameObject[] botoesAntena;

    /// <summary>
    /// Option counts per kind, copied from the Customizacao arrays once it is found; they stay 0
    /// before that, and each must not exceed the length of the matching button, price and text
    /// arrays, which the category methods index up to it.
    /// </summary>
    private int mTotalTeto;
    private int mTotalBuzina;
    private int mTotalParaChoque;
    private int mTotalEscape;
    private int mTotalAntena;

    /// <summary>
    /// Prices are indexed by option, parallel to the button and text arrays of the same kind; the
    /// buy methods compare the balance against the entry at the current index.
    /// </summary>
    public float[] mPrecosTeto;
    public Text[] textosPrecoTeto;


    public float[] mPrecosBuzina;
    public Text[] textosPrecoBuzina;


    public float[] mPrecosParaChoque;
    public Text[] textosPrecoParaChoque;

    public float[] mPrecosEscape;
    public Text[] textosPrecosEscape;

    public float[] mPrecosAntena;
    public Text[] textosPrecosAntena;


    public GameObject botaoComprarTeto;
    public GameObject botaoUsarTeto;

    public GameObject botaoComprarAntena;
    public GameObject botaoUsarAntena;

    public GameObject botaoComprarParaChoque;
    public GameObject botaoUsarParaChoque;

    public GameObject botaoComprarBuzina;
    public GameObject botaoUsarBuzina;

    public GameObject botaoComprarEscape;
    public GameObject botaoUsarEscape;

    public Text textDinheiro;

    public GameObject fundoOpcoesTeto;

    public GameObject fundoOpcoesBuzina;

    public GameObject fundoOpcoesParachoque;

    public GameObject fundoOpcoesEscape;

    public GameObject fundoOpcoesAntena;

    /// <summary>
    /// Money balance; the 450 default is overwritten in Start by the stored value, and Subtrai
    /// writes every change back under the same key.
    /// </summary>
    public ObscuredFloat mD = 450f;


    /// <summary>
    /// Bought flags per option, rebuilt from PlayerPrefs where 1 means bought and anything else,
    /// including a missing key (read as 0), means not bought; an index passed to an option method
    /// must be below this array's length.
    /// </summary>
    public bool[] tetoComprado;


    public bool[] buzinaComprada;


    public bool[] paraChoqueComprado;


    public bool[] escapeComprado;


    public bool[] antenaComprada;

    /// <summary>
    /// Last chosen index per kind; the buy and use methods act on it, so without an option press
    /// first they act on index 0.
    /// </summary>
    private int mTetoAtual;
    private int mBuzinaAtual;
    private int mParaChoqueAtual;
    private int mEscapeAtual;
    private int mAntenaAtual;



    void Start()
    {
        // Loaded before anything is shown, so the money text and every later affordability check
        // start from the saved amount.
        mD = ObscuredPrefs.GetFloat("tGraphic");
        textDinheiro.text = "$ " + mD.ToString("0.00");
    }
    void Update()
    {
        // Customizacao is searched for every frame until one exists; its array lengths are read
        // only at the moment it is found, so later changes to those arrays are not picked up.
        if (!mCustom)
        {
            mCustom = FindObjectOfType<Customizacao>();
            if (mCustom)
            {
                mTotalAntena = mCustom.antenas.Length;
                mTotalBuzina = mCustom.buzinas.Length;
                mTotalEscape = mCustom.escapes.Length;
                mTotalParaChoque = mCustom.parachoques.Length;
                mTotalTeto = mCustom.luzesTeto.Length;
            }
        }
    }
    /// <summary>
    /// Hides every option button, buy and use button and options panel, so each category method
    /// starts from a blank screen and only its own controls end up visible.
    /// </summary>
    public void LimpaTodosBotoes()
    {
        for (int z = 0; z < botoesTeto.Length; z++)
        {
            botoesTeto[z].SetActive(false);
        }
        for (int z = 0; z < botoesAntena.Length; z++)
        {
            botoesAntena[z].SetActive(false);
        }
        for (int z = 0; z < botoesBuzina.Length; z++)
        {
            botoesBuzina[z].SetActive(false);
        }
        for (int z = 0; z < botoesEscape.Length; z++)
        {
            botoesEscape[z].SetActive(false);
        }
        for (int z = 0; z < botoesParaChoque.Length; z++)
        {
            botoesParaChoque[z].SetActive(false);
        }

        botaoComprarTeto.SetActive(false);
        botaoUsarTeto.SetActive(false);

        botaoComprarAntena.SetActive(false);
        botaoUsarAntena.SetActive(false);

        botaoComprarBuzina.SetActive(false);
        botaoUsarBuzina.SetActive(false);

        botaoComprarParaChoque.SetActive(false);
        botaoUsarParaChoque.SetActive(false);

        botaoComprarEscape.SetActive(false);
        botaoUsarEscape.SetActive(false);

        fundoOpcoesTeto.SetActive(false);
        fundoOpcoesAntena.SetActive(false);
        fundoOpcoesBuzina.SetActive(false);
        fundoOpcoesEscape.SetActive(false);
        fundoOpcoesParachoque.SetActive(false);
    }
    public void BotaoTeto()
    {
        LimpaTodosBotoes();
        fundoOpcoesTeto.SetActive(true);
        // Flags are reread from PlayerPrefs each time the panel opens, so purchases saved since
        // the last visit show up.
        for (int zz = 0; zz < tetoComprado.Length; zz++)
        {
            int j = PlayerPrefs.GetInt("mTetComp_" + zz);

            if (j == 1)
            {
                tetoComprado[zz] = true;
            }
            else
            {
                tetoComprado[zz] = false;
            }
        }

        // Only the first mTotalTeto buttons are shown; the text appends ".00" to the number, so a
        // price of 250 reads "$ 250.00".
        for (int z = 0; z < mTotalTeto; z++)
        {
            botoesTeto[z].SetActive(true);
            textosPrecoTeto[z].text = "$ " + mPrecosTeto[z] + ".00";
        }
    }
    public void BotaoParaChoque()
    {
        LimpaTodosBotoes();
        fundoOpcoesParachoque.SetActive(true);
        // Same reload and display steps as BotaoTeto, with the mParComp_ key prefix and the
        // para-choque arrays.
        for (int zz = 0; zz < paraChoqueComprado.Length; zz++)
        {
            int j = PlayerPrefs.GetInt("mParComp_" + zz);

            if (j == 1)
            {
                paraChoqueComprado[zz] = true;
            }
            else
            {
                paraChoqueComprado[zz] = false;
            }
        }

        for (int z = 0; z < mTotalParaChoque; z++)
        {
            botoesParaChoque[z].SetActive(true);
            textosPrecoParaChoque[z].text = "$ " + mPrecosParaChoque[z] + ".00";
        }
    }
    public void BotaoAntena()
    {
        LimpaTodosBotoes();
        fundoOpcoesAntena.SetActive(true);
        // Same reload and display steps as BotaoTeto, with the mAntComp_ key prefix and the antena
        // arrays.
        for (int zz = 0; zz < antenaComprada.Length; zz++)
        {
            int j = PlayerPrefs.GetInt("mAntComp_" + zz);

            if (j == 1)
            {
                antenaComprada[zz] = true;
            }
            else
            {
                antenaComprada[zz] = false;
            }
        }

        for (int z = 0; z < mTotalAntena; z++)
        {
            botoesAntena[z].SetActive(true);
            textosPrecosAntena[z].text = "$ " + mPrecosAntena[z] + ".00";
        }
    }
    public void BotaoBuzina()
    {
        LimpaTodosBotoes();
        fundoOpcoesBuzina.SetActive(true);
        // Same reload and display steps as BotaoTeto, with the mBuzComp_ key prefix and the buzina
        // arrays.
        for (int zz = 0; zz < buzinaComprada.Length; zz++)
        {
            int j = PlayerPrefs.GetInt("mBuzComp_" + zz);

            if (j == 1)
            {
                buzinaComprada[zz] = true;
            }
            else
            {
                buzinaComprada[zz] = false;
            }
        }
        for (int z = 0; z < mTotalBuzina; z++)
        {
            botoesBuzina[z].SetActive(true);
            textosPrecoBuzina[z].text = "$ " + mPrecosBuzina[z] + ".00";
        }
    }
    public void BotaoEscape()
    {
        LimpaTodosBotoes();
        fundoOpcoesEscape.SetActive(true);
        // Same reload and display steps as BotaoTeto, with the mEscComp_ key prefix and the escape
        // arrays.
        for (int zz = 0; zz < escapeComprado.Length; zz++)
        {
            int j = PlayerPrefs.GetInt("mEscComp_" + zz);

            if (j == 1)
            {
                escapeComprado[zz] = true;
            }
            else
            {
                escapeComprado[zz] = false;
            }
        }
        for (int z = 0; z < mTotalEscape; z++)
        {
            botoesEscape[z].SetActive(true);
            textosPrecosEscape[z].text = "$ " + mPrecosEscape[z] + ".00";
        }
    }

    public void BotaoTetoOpcao(int opcao)
    {
        // The option is previewed on the car whether or not it is bought; the flag only decides
        // whether buy or use is offered.
        if (tetoComprado[opcao])
        {
            botaoComprarTeto.SetActive(false);
            botaoUsarTeto.SetActive(true);
            mCustom.MostraTetoEscolhido(opcao);
        }
        else
        {
            botaoComprarTeto.SetActive(true);
            botaoUsarTeto.SetActive(false);
            mCustom.MostraTetoEscolhido(opcao);
        }
        // Stored so BotaoComprarTeto and BotaoUsarTeto act on this option.
        mTetoAtual = opcao;
    }
    public void BotaoComprarTeto()
    {
        // Strict comparison: with a balance of 450 an option priced 450 cannot be bought, while
        // one priced 449 leaves 1.
        if (mD > mPrecosTeto[mTetoAtual])
        {
            // The flag is saved before the charge; the whole array is then rebuilt from storage
            // and the current index is also set directly.
            PlayerPrefs.SetInt("mTetComp_" + mTetoAtual, 1);
            for (int zz = 0; zz < tetoComprado.Length; zz++)
            {
                int j = PlayerPrefs.GetInt("mTetComp_" + zz);

                if (j == 1)
                {
                    tetoComprado[zz] = true;
                }
                else
                {
                    tetoComprado[zz] = false;
                }
            }
            tetoComprado[mTetoAtual] = true;
            botaoComprarTeto.SetActive(false);
            botaoUsarTeto.SetActive(true);
            // Subtrai lowers the balance, redraws the money text and saves the new amount.
            Subtrai(mPrecosTeto[mTetoAtual]);
        }
    }
    public void BotaoUsarTeto()
    {
        // No bought check happens here, so only the buy flow or a bought option's preview shows
        // the use button that leads to this call.
        mCustom.LuzesTetoEscolhida(mTetoAtual);
        botaoUsarTeto.SetActive(false);
    }

    public void BotaoBuzinaOpcao(int opcao)
    {
        // Same preview-then-offer logic as BotaoTetoOpcao, recording mBuzinaAtual for the buy and
        // use buttons.
        if (buzinaComprada[opcao])
        {
            botaoComprarBuzina.SetActive(false);
            botaoUsarBuzina.SetActive(true);
            mCustom.MostraBuzinaEscolhida(opcao);
        }
        else
        {
            botaoComprarBuzina.SetActive(true);
            botaoUsarBuzina.SetActive(false);
            mCustom.MostraBuzinaEscolhida(opcao);
        }
        mBuzinaAtual = opcao;
    }

    public void BotaoComprarBuzina()
    {
        // Same strict check as the teto purchase; the flag goes under mBuzComp_ plus the index
        // before the balance is reduced.
        if (mD > mPrecosBuzina[mBuzinaAtual])
        {
            PlayerPrefs.SetInt("mBuzComp_" + mBuzinaAtual, 1);
            for (int zz = 0; zz < buzinaComprada.Length; zz++)
            {
                int j = PlayerPrefs.GetInt("mBuzComp_" + zz);

                if (j == 1)
                {
                    buzinaComprada[zz] = true;
                }
                else
                {
                    buzinaComprada[zz] = false;
                }
            }
            buzinaComprada[mBuzinaAtual] = true;
            botaoComprarBuzina.SetActive(false);
            botaoUsarBuzina.SetActive(true);
            Subtrai(mPrecosBuzina[mBuzinaAtual]);
        }
    }

    public void BotaoUsarBuzina()
    {
        // Applies option mBuzinaAtual through Customizacao and hides the use button.
        mCustom.BuzinaEscolhida(mBuzinaAtual);
        botaoUsarBuzina.SetActive(false);
    }


    public void BotaoParaChoqueOpcao(int opcao)
    {
        // Same preview-then-offer logic as BotaoTetoOpcao, recording mParaChoqueAtual.
        if (paraChoqueComprado[opcao])
        {
            botaoComprarParaChoque.SetActive(false);
            botaoUsarParaChoque.SetActive(true);
            mCustom.MostraParaChoqueEscolhido(opcao);
        }
        else
        {
            botaoComprarParaChoque.SetActive(true);
            botaoUsarParaChoque.SetActive(false);
            mCustom.MostraParaChoqueEscolhido(opcao);
        }
        mParaChoqueAtual = opcao;
    }


    public void BotaoComprarParaChoque()
    {
        // Same strict check and save order as the teto purchase, under the mParComp_ prefix.
        if (mD > mPrecosParaChoque[mParaChoqueAtual])
        {
            PlayerPrefs.SetInt("mParComp_" + mParaChoqueAtual, 1);
            for (int zz = 0; zz < paraChoqueComprado.Length; zz++)
            {
                int j = PlayerPrefs.GetInt("mParComp_" + zz);

                if (j == 1)
                {
                    paraChoqueComprado[zz] = true;
                }
                else
                {
                    paraChoqueComprado[zz] = false;
                }
            }
            paraChoqueComprado[mParaChoqueAtual] = true;
            botaoComprarParaChoque.SetActive(false);
            botaoUsarParaChoque.SetActive(true);
            Subtrai(mPrecosParaChoque[mParaChoqueAtual]);
        }
    }
    public void BotaoUsarParaChoque()
    {
        mCustom.ParaChoqueEscolhido(mParaChoqueAtual);
        botaoUsarParaChoque.SetActive(false);
    }


    public void BotaoEscapeOpcao(int opcao)
    {
        // Same preview-then-offer logic as BotaoTetoOpcao, recording mEscapeAtual.
        if (escapeComprado[opcao])
        {
            botaoComprarEscape.SetActive(false);
            botaoUsarEscape.SetActive(true);
            mCustom.MostraEscapeEscolhido(opcao);
        }
        else
        {
            botaoComprarEscape.SetActive(true);
            botaoUsarEscape.SetActive(false);
            mCustom.MostraEscapeEscolhido(opcao);
        }
        mEscapeAtual = opcao;
    }
    public void BotaoComprarEscape()
    {
        // Same strict check and save order as the teto purchase, under the mEscComp_ prefix.
        if (mD > mPrecosEscape[mEscapeAtual])
        {
            PlayerPrefs.SetInt("mEscComp_" + mEscapeAtual, 1);
            for (int zz = 0; zz < escapeComprado.Length; zz++)
            {
                int j = PlayerPrefs.GetInt("mEscComp_" + zz);

                if (j == 1)
                {
                    escapeComprado[zz] = true;
                }
                else
                {
                    escapeComprado[zz] = false;
                }
            }
            escapeComprado[mEscapeAtual] = true;
            botaoComprarEscape.SetActive(false);
            botaoUsarEscape.SetActive(true);
            Subtrai(mPrecosEscape[mEscapeAtual]);
        }
    }
    public void BotaoUsarEscape()
    {
        mCustom.EscapeEscolhido(mEscapeAtual);
        botaoUsarEscape.SetActive(false);
    }


    public void BotaoAntenaOpcao(int opcao)
    {
        // Same preview-then-offer logic as BotaoTetoOpcao, recording mAntenaAtual.
        if (antenaComprada[opcao])
        {
            botaoComprarAntena.SetActive(false);
            botaoUsarAntena.SetActive(true);
            mCustom.MostraAntenaEscolhida(opcao);
        }
        else
        {
            botaoComprarAntena.SetActive(true);
            botaoUsarAntena.SetActive(false);
            mCustom.MostraAntenaEscolhida(opcao);
        }
        mAntenaAtual = opcao;
    }
    public void BotaoComprarAntena()
    {
        // Same strict check and save order as the teto purchase, under the mAntComp_ prefix.
        if (mD > mPrecosAntena[mAntenaAtual])
        {
            PlayerPrefs.SetInt("mAntComp_" + mAntenaAtual, 1);
            for (int zz = 0; zz < antenaComprada.Length; zz++)
            {
                int j = PlayerPrefs.GetInt("mAntComp_" + zz);

                if (j == 1)
                {
                    antenaComprada[zz] = true;
                }
                else
                {
                    antenaComprada[zz] = false;
                }
            }
            antenaComprada[mAntenaAtual] = true;
            botaoComprarAntena.SetActive(false);
            botaoUsarAntena.SetActive(true);
            Subtrai(mPrecosAntena[mAntenaAtual]);
        }
    }
    public void BotaoUsarAntena()
    {
        mCustom.AntenaEscolhida(mAntenaAtual);
        botaoUsarAntena.SetActive(false);
    }


    public void BotaoVoltaJogo()
    {
        // Time.timeScale is global and survives scene loads, so it is set back to normal speed
        // before the Loading scene opens.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Loading");
    }

    public void Subtrai(float val)
    {
        // Deducts without checking the result, so callers compare the balance first; 450 minus 120
        // shows "$ 330.00" and stores 330.
        mD -= val;
        textDinheiro.text = "$ " + mD.ToString("0.00");
        ObscuredPrefs.SetFloat("tGraphic", mD);
    }
}

/*
 * Handles speed cameras and weigh stations. VerificaMulta fines when speed exceeds the limit by
 * 15%, and VerificaPassagemBalanca fines on passage while estouAtivo holds. A fine renders
 * cameraMulta, opens screen minhaTelaId, debits a random 500–1000 through Fretes and freezes time.
 * mStatus blocks repeat fines until tempoAtual passes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Radar : MonoBehaviour {
	public GameObject trigger;
	public bool mostroTexto;
	public bool souBalanca;
	Drivetrain player;
	public bool mStatus = false;
	float tempoAtual = 0.0f;
	public GameObject cameraMulta;
	public RawImage imagemMulta;
	public RenderTexture mRenderTexture;
	public Texture2D mTexture2D;

	public TelaPause tPause;
	public float velocidadeMaxima = 60f;
	public int minhaTelaId = 14;

    public bool estouAtivo = true;

	void Awake () 
	{
		// Both Awake and Start deactivate the camera, so it is only active for the single Render
		// call of a fine.
		cameraMulta.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		cameraMulta.SetActive(false);
		tPause = FindObjectOfType<TelaPause> ();
	}
	
	// Update is called once per frame
	void Update () {
		if(player == null)
		{
			player = FindObjectOfType<Drivetrain>();
		}

		if (mStatus) 
		{
			if(tempoAtual < Time.time)
			{
				mStatus = false;
			}
		}
	}

	public void LigaCamera()
	{
		cameraMulta.SetActive (true);
		cameraMulta.GetComponent<Camera> ().Render (); 
	}

	public void Multa()
	{
		LigaCamera ();

		tPause.TrocaTela (minhaTelaId);

		imagemMulta = GameObject.Find ("ImagemMulta").GetComponent<RawImage> ();
		GameObject.Find ("TextLimite").GetComponent<Text> ().text = velocidadeMaxima.ToString ("0.00") + " km/h";
		GameObject.Find ("TextMedicao").GetComponent<Text> ().text = (player.velo * 3.6f).ToString ("0.00") + " km/h";

		float mValor = Random.Range (500.0f, 1000.0f);
		GameObject.Find ("TextValorMulta").GetComponent<Text> ().text = "$ " + mValor.ToString ("0.00");

		cameraMulta.SetActive (false);

		FindObjectOfType<Fretes> ().DebitaMulta (mValor);
        Time.timeScale = 0f;
	}

    public void VerificaMulta(int qualTrigger)
    {
		// Every call restarts the 25-second cooldown, so triggers hit while mStatus is set extend
		// the block on new fines.
		tempoAtual = Time.time + 25.0f;

        if (!mStatus)
        {
            // Speed in km/h is compared with the limit times 1.15. With the default 60 the
            // threshold is 69, so 20 m/s (72 km/h) is fined.
            if ((player.velo * 3.6f) > (velocidadeMaxima * 1.15f))
            {
                mStatus = true;

                LigaCamera ();

                Multa();
            }
        }
    }

    public void VerificaPassagemBalanca()
    {
		tempoAtual = Time.time + 15.0f;
        if (!mStatus && estouAtivo)
        {
		mStatus = true;
        LigaCamera ();
                MultaBalanca();
        }
    }

	public void MultaBalanca()
	{
		LigaCamera ();
				
				tPause.TrocaTela (minhaTelaId);		
						
						imagemMulta = GameObject.Find ("ImagemMulta").GetComponent<RawImage> ();
						
				float mValor = Random.Range (500.0f, 1000.0f);
						GameObject.Find ("TextValorMulta").GetComponent<Text> ().text = "$ " + mValor.ToString ("0.00");
				
		cameraMulta.SetActive (false);

				FindObjectOfType<Fretes> ().DebitaMulta (mValor);
        Time.timeScale = 0f;
        // This scale turns itself off after its first fine, and nothing in this class sets
        // estouAtivo back to true.
        estouAtivo = false;
	}
}

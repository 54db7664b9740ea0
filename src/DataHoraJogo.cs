/*
 * After each frame's updates, writes the TOD_Sky cycle's date and time into the Text on this
 * object. The language comes from PlayerPrefs "mLinguagem" at start: "Por" or "Ing", otherwise the
 * default stays.
 */
using UnityEngine;

public class DataHoraJogo : MonoBehaviour {

	public TOD_Sky sky;
	public UnityEngine.UI.Text texto;
	private string horaAtual;
	public string linguagem = "Portugues";
	
	// Use this for initialization
	void Start () {

		sky = FindObjectOfType<TOD_Sky>();
		texto = GetComponent<UnityEngine.UI.Text>();


		if(PlayerPrefs.GetString("mLinguagem") == "Por"){
			linguagem = "Portugues";
		}else if(PlayerPrefs.GetString("mLinguagem") == "Ing"){
			linguagem = "Ingles";
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LateUpdate(){

		int iParteInteira = (int) sky.Cycle.Hour;
		float fParteDecimal = sky.Cycle.Hour - iParteInteira;
		// Splits the fractional hour into minutes. For example, Hour 14.5 gives 14 and 0.5*60 =
		// 30, so "14:30".
		int xMinutos = (int) (60 * fParteDecimal);


		horaAtual = "" + iParteInteira+":"+xMinutos;

		if(linguagem == "Portugues"){
			// Portuguese order is day/month/year, English month/day/year. Any other linguagem
			// value leaves the text as it was.
			texto.text = "Dia "+sky.Cycle.Day+"/"+sky.Cycle.Month+"/"+sky.Cycle.Year+" - "+horaAtual;
		}else if(linguagem == "Ingles"){
			texto.text = "Day "+sky.Cycle.Month+"/"+sky.Cycle.Day+"/"+sky.Cycle.Year+" - "+horaAtual;
		}



	}
}

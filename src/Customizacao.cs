/*
 * Shows exactly one accessory of each kind (bumper, exhaust, horn, roof lights, antenna).
 * AtualizaItens hides every item, then enables the one whose index is saved in PlayerPrefs under
 * the category prefix plus meuId. The ...Escolhida/...Escolhido methods save an index and reapply.
 * The Mostra... methods only switch what is visible, and a later AtualizaItens restores the saved
 * choice.
 */
using UnityEngine;

public class Customizacao : MonoBehaviour {

	public GameObject[] parachoques;
	public GameObject[] escapes;
	public GameObject[] buzinas;
	public GameObject[] luzesTeto;
	public GameObject[] antenas;
	public string meuId = "";

	// Use this for initialization
	void Start () {
		AtualizaItens();
	}

	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a vehicle with nothing saved shows the
	/// first item of each array. Each array must be non-empty, and saved indexes must stay within
	/// it.
	/// </summary>
	void AtualizaItens(){
		for(int i=0; i<parachoques.Length; i++){
			parachoques[i].SetActive(false);
		}

		for(int i=0; i<escapes.Length; i++){
			escapes[i].SetActive(false);
		}

		for(int i=0; i<buzinas.Length; i++){
			buzinas[i].SetActive(false);
		}

		for(int i=0; i<luzesTeto.Length; i++){
			luzesTeto[i].SetActive(false);
		}

		for(int i=0; i<antenas.Length; i++){
			antenas[i].SetActive(false);
		}


		// meuId keeps choices apart per vehicle. For example, meuId "3" reads key "mPchoque_3".
		parachoques[PlayerPrefs.GetInt("mPchoque_"+meuId)].SetActive(true);
		escapes[PlayerPrefs.GetInt("mEscape_"+meuId)].SetActive(true);
		buzinas[PlayerPrefs.GetInt("mBuzina_"+meuId)].SetActive(true);
		luzesTeto[PlayerPrefs.GetInt("mLuzesTeto_"+meuId)].SetActive(true);
		antenas[PlayerPrefs.GetInt("mAntena_"+meuId)].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ParaChoqueEscolhido(int id){
		PlayerPrefs.SetInt("mPchoque_"+meuId, id);
		AtualizaItens();
	}

	/// <summary>
	/// Preview only: nothing is saved here.
	/// </summary>
	public void MostraParaChoqueEscolhido(int id){
		for(int i=0; i<parachoques.Length; i++){
			parachoques[i].SetActive(false);
		}
		parachoques[id].SetActive(true);
	}
	
	public void EscapeEscolhido(int id){
		PlayerPrefs.SetInt("mEscape_"+meuId, id);
		AtualizaItens();
	}
	
	public void MostraEscapeEscolhido(int id){
		for(int i=0; i<escapes.Length; i++){
			escapes[i].SetActive(false);
		}
		escapes[id].SetActive(true);
	}

	public void BuzinaEscolhida(int id){
		PlayerPrefs.SetInt("mBuzina_"+meuId, id);
		AtualizaItens();
	}

	public void MostraBuzinaEscolhida(int id){
		for(int i=0; i<buzinas.Length; i++){
			buzinas[i].SetActive(false);
		}
		buzinas[id].SetActive(true);
	}
	
	public void MostraTetoEscolhido(int id){
		for(int i=0; i<luzesTeto.Length; i++){
			luzesTeto[i].SetActive(false);
		}
		luzesTeto[id].SetActive(true);
	}

	public void LuzesTetoEscolhida(int id){
		PlayerPrefs.SetInt("mLuzesTeto_"+meuId, id);
		AtualizaItens();
	}

	public void AntenaEscolhida(int id){
		PlayerPrefs.SetInt("mAntena_"+meuId, id);
		AtualizaItens();
	}
	
	public void MostraAntenaEscolhida(int id){
		for(int i=0; i<antenas.Length; i++){
			antenas[i].SetActive(false);
		}
		antenas[id].SetActive(true);
	}
	
}

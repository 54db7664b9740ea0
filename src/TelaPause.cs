using UnityEngine;

/// <summary>
/// Pause menu: shows one of its screens (3 rest, 14 speeding fine, 15 workshop) and ends the pause.
/// </summary>
public class TelaPause : MonoBehaviour {

	public GameObject carroPlayer;
	public Sono mSono;
	/// <summary>
	/// Indexed by screen id; ids the scene has no screen for stay empty.
	/// </summary>
	public GameObject[] telas;

	void Start () {
		mSono = FindObjectOfType<Sono>();
	}

	public void TrocaTela(int qual){
		for(int i = 0; i < telas.Length; i++){
			if(telas[i]){
				telas[i].SetActive(i == qual);
			}
		}
	}

	public void SoltaPause(){
		TrocaTela(-1);
		Time.timeScale = 1f;
	}
}

/*
 * When the player enters this trigger, it stores what the next scene needs and switches to the
 * "Loading" scene. The entry flag and the entry and level names go to PlayerPrefs. Fuel, awake
 * time and the sky cycle go to ObscuredPrefs, and other code reads them back by key.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MudaCenario : MonoBehaviour {
	public string nomeProximaCena = string.Empty;
	public string nomeObjEntrada = string.Empty;

	// Use this for initialization
	void Start () {
		// Hiding the mesh leaves only the trigger collider working during play.
		GetComponent<Renderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
        PlayerPrefs.SetInt("vOutCen", 1);
        PlayerPrefs.SetString("pEntradaCena", nomeObjEntrada);
        PlayerPrefs.SetString("nLev", nomeProximaCena);
        ObscuredPrefs.SetFloat("mComb", FindObjectOfType<FuelTank>()._currentFuel);
        ObscuredPrefs.SetFloat("mSono", FindObjectOfType<TelaPause>().mSono.tempoAcordado);
        TOD_Sky mTOD = FindObjectOfType<TOD_Sky>();
        ObscuredPrefs.SetFloat("sHour", mTOD.Cycle.Hour);
        ObscuredPrefs.SetInt("sDay", mTOD.Cycle.Day);
        ObscuredPrefs.SetInt("sMonth", mTOD.Cycle.Month);
        ObscuredPrefs.SetInt("sYear", mTOD.Cycle.Year);
        SceneManager.LoadScene("Loading");
        }
    }
}

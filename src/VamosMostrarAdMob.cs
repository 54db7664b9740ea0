/*
 * Shows a message with a seconds countdown next to an ad object when the saved obscured value
 * "s_a" equals 210, then hides the message once the countdown passes zero.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VamosMostrarAdMob : MonoBehaviour {

    public GameObject mensagem;
    public GameObject adMobObject;
    public int status = 0;

    public float tempoAtual = 0;
    public Text segundos;
    public int tempoPraMostrar = 3;

	// Use this for initialization
	void Start () {
        ObscuredInt admobBanner = ObscuredPrefs.GetInt("s_a");
        if(admobBanner == 210)
        {
            mensagem.SetActive(true);
            adMobObject.SetActive(true);
            segundos.text = "" + tempoPraMostrar;
        }
	
	}
	
	// Update is called once per frame
	void Update () {
        if(status == 0)
        {
            // tempoAtual holds the time of the next tick, so the count drops once per second;
            // starting from 3, the label reads 2, 1, 0, -1.
            if(tempoAtual < Time.time)
            {
                tempoAtual = Time.time + 1;
                tempoPraMostrar -= 1;
                segundos.text = "" + tempoPraMostrar;
            }

            // Status 1 stops the countdown, and adMobObject stays active.
            if(tempoPraMostrar == -1)
            {
                status = 1;
                mensagem.SetActive(false);
            }
        }
    }

}

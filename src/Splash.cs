/*
 * Optionally initializes Unity Ads, stores nextScene under "nLev" in PlayerPrefs, and after
 * tempoSplash seconds loads the scene named by nomeCenaLoading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Splash : MonoBehaviour
{

    public bool initAd;
    public bool testModeAd;

    private float tempoAtual;

    public string gameID = "YOUR_UNITY_ADS_GAME_ID";
    public string nextScene = string.Empty;
    public float tempoSplash = 2f;

    // Use this for initialization
    void Start()
    {
        if (initAd)
            Advertisement.Initialize(gameID, testModeAd);
        // Absolute deadline: with the default of 2 and Start at 0.5 s, the switch happens after
        // 2.5 s.
        tempoAtual = Time.time + tempoSplash;
        // The check looks at nomeCenaLoading, but the value it stores is nextScene.
        if (nomeCenaLoading != string.Empty)
            PlayerPrefs.SetString("nLev", nextScene);
    }

    public string nomeCenaLoading = "Loading";
    // Update is called once per frame
    void Update()
    {
        if (Time.time > tempoAtual)
            SceneManager.LoadScene(nomeCenaLoading);
    }
}

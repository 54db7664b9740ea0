/*
 * Keeps one music source alive across scene loads and applies the saved "nSoun" setting. A value
 * of 1 means on and any other value means off, and sound defaults to on when the key is absent.
 */
using UnityEngine;

public class Musica : MonoBehaviour {
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);

if(PlayerPrefs.HasKey("nSoun"))
{
if(PlayerPrefs.GetInt("nSoun") == 1)
	{
	LigaSom();
	}
else
	{
	DesligaSom();
	}
}
else
{
LigaSom();
}
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void LigaSom()
    {
        GetComponent<AudioSource>().volume = 1.0f;
        PlayerPrefs.SetInt("nSoun", 1);
    }

    public void DesligaSom()
    {
        GetComponent<AudioSource>().volume = 0f;
        PlayerPrefs.SetInt("nSoun", 0);
    }
}

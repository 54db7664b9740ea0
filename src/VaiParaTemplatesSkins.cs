using UnityEngine;

public class VaiParaTemplatesSkins : MonoBehaviour {

    /// <summary>
    /// Opened externally when the button calls BotaoVaiParaTemplates; set per instance in the
    /// Inspector.
    /// </summary>
    public string mLink = "https://templates.example/skins";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void BotaoVaiParaTemplates()
    {
        Application.OpenURL(mLink);
    }
}

using UnityEngine;

public class MudaTexturaCor : MonoBehaviour {
	public Texture2D[] texturas;
	public int numTexturaAtual;
	public int myID;
	public Material mMaterial;

	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so the first texture is the default.
		numTexturaAtual = PlayerPrefs.GetInt("mnTex_"+myID);
		RecebeQualTextura (numTexturaAtual);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void RecebeQualTextura(int qual)
	{
		// qual must index into texturas; the choice is saved per myID.
		mMaterial.mainTexture = texturas[qual];
		PlayerPrefs.SetInt("mnTex_"+myID, qual);
	}
}

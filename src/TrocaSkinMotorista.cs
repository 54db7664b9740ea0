/*
 * Applies the driver texture whose index is saved in PlayerPrefs. In menu mode the Right arrow
 * advances the index and wraps to 0 after the last texture, then saves and applies it each time.
 * For example, with three textures, index 2 goes back to 0.
 */
using UnityEngine;

public class TrocaSkinMotorista : MonoBehaviour {

	public Texture2D[] texturas;

	public int tAtual;

	public bool souMenu;

	// Use this for initialization
	void Start () {
		
		tAtual = PlayerPrefs.GetInt("mDriverTexture");
		
		GetComponent<Renderer>().material.mainTexture = texturas[tAtual];
		
	}
	
	// Update is called once per frame
	void Update () {

		if(souMenu){
			if(Input.GetKeyDown(KeyCode.RightArrow)){
				
				if(tAtual < texturas.Length - 1){
					
					tAtual ++;
					
					PlayerPrefs.SetInt("mDriverTexture",tAtual);
					
					GetComponent<Renderer>().material.mainTexture = texturas[tAtual];
				}
				else{
					
					tAtual = 0;
					
					PlayerPrefs.SetInt("mDriverTexture",tAtual);
					
					GetComponent<Renderer>().material.mainTexture = texturas[tAtual];
					
				}
				
			}
		}
		
	}

}

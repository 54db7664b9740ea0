/*
 * Restores a material's texture from an image path stored in PlayerPrefs under "dTex_" plus
 * idTruck. Start begins loading a stored file, or sets mDefault and clears the entry when the
 * stored path is empty. LoadImage leaves the texture in imgLoaded, and Update assigns it to the
 * material once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class SendMaterialDetails : MonoBehaviour {

	public Material mMaterial;

	public string enderecoSkin;

	public Texture2D mDefault;

	public Texture2D imgLoaded;

	public string idTruck;

	public int status;

	// Use this for initialization
	void Start () {

		enderecoSkin	=	PlayerPrefs.GetString ("dTex_"+idTruck);
		if (enderecoSkin != string.Empty) {
			StartCoroutine (this.LoadImage (enderecoSkin));
		} else {
			this.MudaDefault ();
		}
	}

	public IEnumerator LoadImage(string path)
	{
		var m_get = new WWW ("file://" + path);

		yield return m_get;

		// If the file cannot be read, imgLoaded stays null and nothing is applied.
		if (!string.IsNullOrEmpty (m_get.error)) {
			yield break;
		}

		var texture = m_get.texture;

		imgLoaded	=	texture;

		var image = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f), 100.0f);

		yield return image;

		Debug.Log ("[ImageLoader] Loaded image from " + path);
	}

	void Update(){
		// Update waits for the coroutine to fill imgLoaded; status blocks repeat assignments.
		if (status == 0 && imgLoaded != null) {
			this.RecebeTextura (imgLoaded);
			status	=	1;
		}
	}

	public void RecebeTextura(Texture2D mTextura){
		mMaterial.mainTexture	=	mTextura;
	}


	public void RecebeEnderecoSkin(string ende){
		Debug.Log ("Endereco Skin Atual: "+ende);
		// The path is only stored, not loaded; the change appears after the next Start.
		PlayerPrefs.SetString ("dTex_" + idTruck, ende);
		GameObject fd	=	GameObject.Find ("OpenFileDemo");
		if (fd) {
			fd.SetActive (false);
		}
	}

	public void MudaDefault(){
		mMaterial.mainTexture	=	mDefault;
		enderecoSkin=	string.Empty;
		PlayerPrefs.SetString ("dTex_"+idTruck, string.Empty);
	}

}

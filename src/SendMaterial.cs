/*
 * Applies an image file picked by the player as the main texture of mMaterial, remembering its
 * path in PlayerPrefs under "sTex_" plus idTruck. Start reads the saved path. If there is one, it
 * calls MudaCorVeiculo(0) on a MudaCor component, disables that component and starts LoadImage;
 * otherwise it restores mDefault and re-enables MudaCor. LoadImage only stores the texture in
 * imgLoaded, and Update applies it. About one second after Start, Update runs ConfirmaCarregaSkin
 * once, unless the texture has already been applied by then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class SendMaterial : MonoBehaviour {

	public Material mMaterial;

	public string enderecoSkin;

	public Texture2D mDefault;

	public Texture2D imgLoaded;

	public string idTruck;

	/// <summary>
	/// 0 until Update has applied imgLoaded, then 1, so the texture is assigned only once.
	/// </summary>
	public int status;

	/// <summary>
	/// Becomes 1 when ConfirmaCarregaSkin runs or the texture is applied, which stops Update from
	/// retrying.
	/// </summary>
	public int statusConfirma;

	/// <summary>
	/// Absolute time, not a duration: if Start runs at 3.0, the retry is allowed after 4.0.
	/// </summary>
	public float tempoEspera = 1.0f;

	// Use this for initialization
	void Start () {

		enderecoSkin	=	PlayerPrefs.GetString ("sTex_"+idTruck);
		if (enderecoSkin != string.Empty) {
			for (int tentativa = 0; tentativa < 1; tentativa++) {
				if (this.gameObject.GetComponent<MudaCor> ()) {
					this.gameObject.GetComponent<MudaCor> ().MudaCorVeiculo (0);
					this.gameObject.GetComponent<MudaCor> ().enabled = false;
					break;
				}
			}
			StartCoroutine (this.LoadImage (enderecoSkin));
		} else {
			if (this.gameObject.GetComponent<MudaCor> ()) {
				this.gameObject.GetComponent<MudaCor> ().enabled = true;
			}
			this.MudaDefault ();
		}
		tempoEspera	=	Time.time + 1.0f;
	}

	public void ConfirmaCarregaSkin(){
		
		if (enderecoSkin != string.Empty) {
			
			for (int tentativa = 0; tentativa < 1; tentativa++) {
				if (this.gameObject.GetComponent<MudaCor> ()) {
					this.gameObject.GetComponent<MudaCor> ().MudaCorVeiculo (0);
					this.gameObject.GetComponent<MudaCor> ().enabled = false;
					break;
				}
			}
			StartCoroutine (this.LoadImage (enderecoSkin));
		} else {
			if (this.gameObject.GetComponent<MudaCor> ()) {
				this.gameObject.GetComponent<MudaCor> ().enabled = true;
			}
			this.MudaDefault ();
		}
		statusConfirma	=	1;
	}

		public IEnumerator LoadImage(string path)
		{
			var m_get = new WWW ("file://" + path);

			yield return m_get;

			// On a read error the coroutine ends with imgLoaded still null, so Update never
			// changes the material.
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

		// This is a second load attempt with the same saved path; a texture that arrives first
		// sets statusConfirma and skips it.
		if (statusConfirma == 0 && Time.time > tempoEspera && enderecoSkin != string.Empty) {
			this.ConfirmaCarregaSkin ();
		}


		if (status == 0 && imgLoaded != null) {
			this.RecebeTextura (imgLoaded);
			status	=	1;
			statusConfirma	=	1;
		}
	}

	public void RecebeTextura(Texture2D mTextura){

		for (int tentativa = 0; tentativa < 1; tentativa++) {
			if (this.gameObject.GetComponent<MudaCor> ()) {
				this.gameObject.GetComponent<MudaCor> ().enabled = false;
				break;
			}
		}
		mMaterial.mainTexture	=	mTextura;
	}


	public void RecebeEnderecoSkin(string ende){
		Debug.Log ("Endereco Skin Atual: "+ende);
		// enderecoSkin is not updated here, so the new path is only used once Start reads
		// PlayerPrefs again.
		PlayerPrefs.SetString ("sTex_" + idTruck, ende);
		GameObject fd	=	GameObject.Find ("OpenFileDemo");
		if (fd) {
			fd.SetActive (false);
		}
	}

	public void MudaDefault(){
		mMaterial.mainTexture	=	mDefault;
		if (this.gameObject.GetComponent<MudaCor> ()) {
			this.gameObject.GetComponent<MudaCor> ().enabled = true;
		}


		// Clearing both the field and the stored entry makes the next Start take the default
		// branch as well.
		enderecoSkin=	string.Empty;
		PlayerPrefs.SetString ("sTex_"+idTruck, string.Empty);





	}
		
}

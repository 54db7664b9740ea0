/*
 * Shows the promotion screen on the first start of each day. Today's short date is compared with
 * the one saved under "cityNamedt". When they differ, the new date is saved and the promotion
 * screen replaces the other menus.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class Promocoes : MonoBehaviour {
	public ObscuredString dt;
	// Use this for initialization
	public NovaPromocao[] promocao;
	public Text textoPromocao;
	public ObscuredInt stt = 0;
	public GameObject telaPromocao;
	public GameObject outrosMenus;

	[System.Serializable]
	public class NovaPromocao{
		public int idPromocao;
		public string tipo;
		public string textIngles;
		public string textEspanhol;
		public string textPortugues;
		public Sprite foto;
		public ObscuredInt idItem;
		public ObscuredFloat porcDesconto;
	}

	void Start () {
		// ToShortDateString follows the current culture, so a locale change also produces a
		// different string and shows the screen again.
		dt = DateTime.Today.ToShortDateString();
		if (dt != ObscuredPrefs.GetString("cityNamedt")){
			ObscuredPrefs.SetString("cityNamedt",dt);
			telaPromocao.SetActive(true);
			outrosMenus.SetActive(false);
		}else{
			telaPromocao.SetActive(false);
			outrosMenus.SetActive(true);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void FechaPromocao(){
		telaPromocao.SetActive(false);
		outrosMenus.SetActive(true);
	}
}

/*
 * Holds the player's money (float) and gold (int) as obscured values, read from ObscuredPrefs keys
 * "dmh" and "dmo" at start. The spend and add methods change only these in-memory values; nothing
 * in this class writes them back.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Dinh : MonoBehaviour {

	public ObscuredFloat mDinh;
	public ObscuredInt mOuro;

	// Use this for initialization
	void Start () {
		mDinh = ObscuredPrefs.GetFloat("dmh");
		mOuro = ObscuredPrefs.GetInt("dmo");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// No balance check is made, so a spend larger than the balance leaves a negative value.
	/// </summary>
	public void GastaDinh(float valor){
		mDinh -= valor;
	}

	public void GastaOuro(int quantidade){
		mOuro -= quantidade;
	}

	public void AumentaDinh(float valor){
		mDinh += valor;
	}

	public void AumentaOuro(int qtde){
		mOuro += qtde;
	}
}

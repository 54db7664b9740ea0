using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Driving screen: the pedals and switches that the on-screen controls set, its screens (1 is the fuel
/// screen) and the saved balance, "tGraphic", that tolls, fines and fuel are paid from.
/// </summary>
public class Controles : MonoBehaviour {

	public float acel;
	public float freio;
	public bool statusEstac;
	public bool freioMotor;

	public GameObject[] telas;
	public GameObject frasePararVeiculo;
	public Text textDinheiro;

	public float combustivelPreco;
	public float quantidadeParaEncher;
	public float totalCombustivel;
	public Text textPrecoComb;
	public Text textTotalComb;

	public void TrocaTela(int qual){
		for(int i = 0; i < telas.Length; i++){
			telas[i].SetActive(i == qual);
		}
	}

	/// <summary>
	/// Takes the value off the saved balance, shows and saves it, as the workshop's Subtrai does.
	/// </summary>
	public void Subtrai(float val){
		ObscuredFloat mD = ObscuredPrefs.GetFloat("tGraphic");
		mD -= val;
		textDinheiro.text = "$ " + mD.ToString("0.00");
		ObscuredPrefs.SetFloat("tGraphic", mD);
	}

	/// <summary>
	/// The fuel screen's buy button: charged only when the balance covers the total.
	/// </summary>
	public void BotaoComprarCombustivel(){
		if(ObscuredPrefs.GetFloat("tGraphic") >= totalCombustivel){
			Subtrai(totalCombustivel);
			FindObjectOfType<FuelTank>()._currentFuel += quantidadeParaEncher;
		}
	}
}

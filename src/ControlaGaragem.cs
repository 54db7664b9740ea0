using UnityEngine;

/// <summary>
/// Garage: which vehicle is shown and which vehicles have paint colours.
/// </summary>
public class ControlaGaragem : MonoBehaviour {

	public bool[] temCor;
	public int veiculoAtual;

	/// <summary>
	/// Puts the current vehicle back on its first colour.
	/// </summary>
	public void Cor01(){
		FindObjectOfType<MudaCor>().MudaCorVeiculo(0);
	}
}

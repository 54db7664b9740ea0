using UnityEngine;

/// <summary>
/// Paints the vehicle's material in one of its colours.
/// </summary>
public class MudaCor : MonoBehaviour {

	public Material mMaterial;
	public Color[] cores;

	public void MudaCorVeiculo(int qual){
		mMaterial.color = cores[qual];
	}
}

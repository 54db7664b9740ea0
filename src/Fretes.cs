using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The freight under way: its destination (empty while there is none), the cargo on the rig and its pay.
/// Money goes through Controles.Subtrai, so the balance shown and saved stays one.
/// </summary>
public class Fretes : MonoBehaviour {

	public Text destinoAtual;
	public GameObject mCarretaAtual;
	public float valorFrete;

	public void DebitaMulta(float valor){
		FindObjectOfType<Controles>().Subtrai(valor);
	}

	public void DuplicarValores(bool duplicar){
		if(duplicar){
			valorFrete *= 2;
		}
	}

	/// <summary>
	/// Pays the freight into the balance, takes the cargo off the rig and ends the freight.
	/// </summary>
	public void BotaoEntregaFrete(){
		FindObjectOfType<Controles>().Subtrai(-valorFrete);
		if(mCarretaAtual){
			mCarretaAtual.SendMessage("LimpaObjeto");
		}
		mCarretaAtual = null;
		valorFrete = 0;
		destinoAtual.text = string.Empty;
	}
}

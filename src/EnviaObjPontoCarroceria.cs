/*
 * Hands this object's axle point to the LigaLocalEntrega in the scene. Update searches for it each
 * frame until one is found, then hands the point over once, guarded by jaAjustei. It goes in as
 * the front axle when souCavalo is set, otherwise as the rear axle, followed by
 * InsereDadosCarroceria.
 */
using UnityEngine;

public class EnviaObjPontoCarroceria : MonoBehaviour {

	public GameObject posicaoEixo;
	public bool souCavalo = false;
	private LigaLocalEntrega liga;
	public bool jaAjustei = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!liga){
			liga = FindObjectOfType<LigaLocalEntrega>();
		}else{

			if(!jaAjustei){
				
				if(!souCavalo){
					liga.eixoTras = posicaoEixo;
					liga.InsereDadosCarroceria();
				}else{
					liga.eixoFrente = posicaoEixo;
					liga.InsereDadosCarroceria();
				}
				jaAjustei = true;
			}



		}
	}

	/// <summary>
	/// Does the same handover at once, with a new search each call and no jaAjustei guard, so every
	/// call reapplies it.
	/// </summary>
	void EnviaEixo(){

		LigaLocalEntrega obj = FindObjectOfType<LigaLocalEntrega>();

		if(!souCavalo){
			Debug.Log("Merda 01");
			obj.eixoTras = posicaoEixo;
			obj.InsereDadosCarroceria();
		}else{
			Debug.Log("Merda 02");
			obj.eixoFrente = posicaoEixo;
			obj.InsereDadosCarroceria();
		}

	}
}

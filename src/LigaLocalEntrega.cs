using UnityEngine;

/// <summary>
/// The delivery place: switched on once both axle points of the rig are in.
/// </summary>
public class LigaLocalEntrega : MonoBehaviour {

	public GameObject eixoFrente;
	public GameObject eixoTras;
	public GameObject localEntrega;

	public void InsereDadosCarroceria(){
		if(eixoFrente && eixoTras){
			localEntrega.SetActive(true);
		}
	}
}

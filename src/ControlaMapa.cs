using UnityEngine;

/// <summary>
/// Keeps the player's place on the map and shows that place's marker alone.
/// </summary>
public class ControlaMapa : MonoBehaviour {

	public GameObject[] marcadores;
	public int localAtual;

	public void RecebeNovoLocal(int id){
		localAtual = id;
		for(int i = 0; i < marcadores.Length; i++){
			marcadores[i].SetActive(i == id);
		}
	}
}

using UnityEngine;

/// <summary>
/// Switches between the cameras (0 is the cab view) and keeps the main camera distancia behind the truck;
/// the truck scripts set that distance with the message NovaDistancia.
/// </summary>
public class ChangeCamera : MonoBehaviour {

	public GameObject[] cameras;
	public int camAtual;
	public float distancia = 20f;
	public Transform alvo;

	void LateUpdate () {
		if(!alvo){
			Drivetrain caminhao = FindObjectOfType<Drivetrain>();
			if(caminhao){
				alvo = caminhao.transform;
			}
			return;
		}
		transform.position = alvo.position - alvo.forward * distancia;
		transform.rotation = Quaternion.LookRotation(alvo.position - transform.position);
	}

	public void BotaoTrocaCamera(){
		camAtual++;
		if(camAtual >= cameras.Length){
			camAtual = 0;
		}
		for(int i = 0; i < cameras.Length; i++){
			cameras[i].SetActive(i == camAtual);
		}
	}

	public void NovaDistancia(float dist){
		distancia = dist;
	}
}

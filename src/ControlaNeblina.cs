/*
 * Drives scene fog from the sky's clock. Once TOD_Sky is found, Update checks the hour every
 * intervaloVerificaHora seconds and writes a target range into neblinaMin/neblinaMax: the
 * session's random choice in the early morning, the fixed range otherwise. A second timer then
 * moves RenderSettings' fog start and end toward that target in fixed steps, so changes fade in
 * instead of snapping.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ControlaNeblina : MonoBehaviour {

	public bool status;

	public float neblinaMin = 15f;
	public float neblinaMax = 900f;

	public float neblinaAtual;

	public Vector2 neblinaFixa;

	public TOD_Sky ceu;

	private float tempoAtual;

	public float intervaloVerificaHora = 60;

	public float intervaloAjustaNeblina = 2f;

	private float atualAjusta;

	public float increaseFog = 10f;

	public Vector2 neblinaLeve;
	public Vector2 neblinaMedia;
	public Vector2 neblinaForte;

	public int qualNeblina;	
	void Start () {
		// Integer Random.Range excludes the upper bound, so this is 1 to 8: 1 and 5 give light
		// fog, 2, 6 and 8 medium, and 3, 4 and 7 heavy.
		qualNeblina = Random.Range(1,9);
		neblinaMin = neblinaFixa.x;
		neblinaMax = neblinaFixa.y;	
		RenderSettings.fogStartDistance = neblinaFixa.x;
		RenderSettings.fogEndDistance = neblinaFixa.y;
	}

	void Update () {
		// Until a TOD_Sky exists the frame returns early, so neither timer runs and the fog keeps
		// the values set in Start.
		if(!ceu){
			ceu = FindObjectOfType<TOD_Sky>();	
			return;
		}
		if(tempoAtual < Time.time){
			tempoAtual = Time.time + intervaloVerificaHora;
			// Only between hours 3 and 6.5, both exclusive, is the session's choice used; any
			// other hour restores the fixed range.
			if(ceu.Cycle.Hour > 3f && ceu.Cycle.Hour < 6.5f){
				if(qualNeblina == 1 || qualNeblina == 5 || qualNeblina == 9){
					LigaNeblinaLeve();
				}else if(qualNeblina == 2 || qualNeblina == 6 || qualNeblina == 8){
					LigaNeblinaMedia();
				}else{
					LigaNeblinaForte();
				}
			}else{
				LigaNeblinaFixa();
				
			}	
		}
		if(atualAjusta < Time.time){
			atualAjusta = Time.time + intervaloAjustaNeblina;
			AjustaNeblina();
			return;
		}
	}
	public void LigaNeblinaLeve(){
		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		neblinaMin = neblinaLeve.x;
		neblinaMax = neblinaLeve.y;
	}

	public void LigaNeblinaMedia(){
		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		neblinaMin = neblinaMedia.x;
		neblinaMax = neblinaMedia.y;
	}

	public void LigaNeblinaForte(){
		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		neblinaMin = neblinaForte.x;
		neblinaMax = neblinaForte.y;
	}

	public void LigaNeblinaFixa(){
		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		neblinaMin = neblinaFixa.x;
		neblinaMax = neblinaFixa.y;
	}

	public void AjustaNeblina(){
		// Start moves by increaseFog and end by twice that per call; with increaseFog 10 and a 2 s
		// interval, an end distance of 900 reaches a target of 300 after 30 steps, 60 seconds.
		if(RenderSettings.fogStartDistance < neblinaMin){	
			RenderSettings.fogStartDistance = RenderSettings.fogStartDistance + increaseFog;
		}else if(RenderSettings.fogStartDistance > neblinaMin){
			RenderSettings.fogStartDistance = RenderSettings.fogStartDistance - increaseFog;
		}
		if(RenderSettings.fogEndDistance < neblinaMax){
			RenderSettings.fogEndDistance = RenderSettings.fogEndDistance + (increaseFog * 2);
		}else if(RenderSettings.fogEndDistance > neblinaMax){
			RenderSettings.fogEndDistance = RenderSettings.fogEndDistance - (increaseFog * 2);
		}			
	}

	public void DesligaNeblina()
	{
		RenderSettings.fog = false;
	}
}

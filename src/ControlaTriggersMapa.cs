/*
 * Once a Drivetrain is found as the player, sends SouMaisPerto each frame to every child that is
 * closer to it than the smallest distance recorded so far, starting from 10000.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CI.QuickSave;
public class ControlaTriggersMapa : MonoBehaviour {

	public GameObject[] triggers;
	float mDistance = 10000;

	public Transform player;

	public bool status;
	
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		if(!player){			
			Drivetrain caminhao = FindObjectOfType<Drivetrain>();
			if(caminhao){
				player = caminhao.gameObject.transform;
			}
			return;
		}		
		foreach (Transform child in this.gameObject.transform)
		{
			float mDist = Vector3.Distance(child.position,player.position);
			// mDistance only shrinks, so a child at 600 gets no message after another has reached
			// 500.
			if(mDist < mDistance){
				GameObject closeChild = child.gameObject;
				mDistance = mDist;
				closeChild.SendMessage("SouMaisPerto");
			}
		}
		status = true;
	}
}

/*
 * Turns this object toward target[targetAtual] on every LateUpdate while UsarLook is true.
 * OlharPara chooses the array index and TemOlhaLado switches the behaviour on or off. Running in
 * LateUpdate lets targets finish moving in Update before the rotation is taken.
 */
using UnityEngine;

#pragma warning disable 109

[AddComponentMenu("Camera-Control/Smooth Look At CS")]

public class SmoothLookAt : MonoBehaviour {

	public Transform[] target;

	Color color;

	public int targetAtual;

	public float damping = 6.0f;

	public bool smooth = true;

	public float minDistance = 10.0f;

	public string property = string.Empty;

	float alpha = 1.0f;

	private Transform _myTransform;

	public bool UsarLook	=	true;

	void Awake ()
	{
		_myTransform = transform;
	}

	// Use this for initialization

	void Start () {
	}

	void Update(){
	}
	public void OlharPara(int qual){
		targetAtual	=	qual;
	}


	public void TemOlhaLado(bool tem){
		UsarLook	=	tem;
	}

	 void LateUpdate () {
		if (UsarLook) {
			if (smooth) {
				// targetAtual must be a valid index into target. Each frame moves by the fraction
				// deltaTime * damping, so damping 6 at 60 fps covers 0.1 of the remaining angle.
				var rotation = Quaternion.LookRotation (target [targetAtual].position - _myTransform.position);
				_myTransform.rotation = Quaternion.Slerp (_myTransform.rotation, rotation, Time.deltaTime * damping);
			} else {
				// Without smoothing, the camera's forward axis is aimed straight at the target.
				_myTransform.rotation = Quaternion.FromToRotation (Vector3.forward, (target [targetAtual].position - _myTransform.position).normalized);
			}
		}
	}

}

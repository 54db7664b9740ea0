/*
 * Applies quadratic air drag each physics step: 0.5 · Cx · Area · air density · speed², pushed
 * against the velocity, and set to zero below a tiny speed.
 */
using UnityEngine;

public class AerodynamicResistance : MonoBehaviour {
	public float dragForce;
	Rigidbody body;
	CarDynamics cardynamics;
	public float Cx = 0.3f;
	public float Area = 1.858f;
	
	private void Start()
	{
		body = GetComponent<Rigidbody>();
		cardynamics = GetComponent<CarDynamics>();
	}



	private void FixedUpdate()
	{
		if(body.velocity.sqrMagnitude <= 0.001f)
        {
			dragForce = 0;
        }
        else
		dragForce = 0.5f * Cx * Area * cardynamics.airDensity * body.velocity.sqrMagnitude;
		body.AddForce(-dragForce * body.velocity.normalized);
	}
}

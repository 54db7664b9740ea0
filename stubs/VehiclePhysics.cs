// Stand-in for the vehicle physics package (CarDynamics, Drivetrain, Axles, Axle, Wheel, FuelTank,
// CarController, MobileCarController): a small replacement of what the scripts call. Speed, rpm, gear and
// fuel are plain state that the package's simulation would set (here the host).
using System.Linq;
using UnityEngine;

public class CarDynamics : MonoBehaviour
{
	public float airDensity = 1.2f;
	public string controller = "";

	/// <summary>Each axle's suspension travel reaches that axle's wheels.</summary>
	public void SetWheelsParams()
	{
		Axles axles = GetComponent<Axles>();
		foreach (Axle axle in new[] { axles.frontAxle, axles.rearAxle }.Concat(axles.otherAxles))
			foreach (Wheel w in axle.wheels)
				w.suspensionTravel = axle.suspensionTravel;
	}

	public void SetController(string nome)
	{
		controller = nome;
	}
}

public class Drivetrain : MonoBehaviour
{
	/// <summary>Speed in m/s.</summary>
	public float velo;
	public float rpm;
	public float maxRPM = 2400;
	public int gear;
	public bool changingGear;
}

public class Axles : MonoBehaviour
{
	public Axle frontAxle;
	public Axle rearAxle;
	public Axle[] otherAxles;
	public Wheel[] allWheels;
}

[System.Serializable]
public class Axle
{
	public Wheel[] wheels = new Wheel[0];
	public float suspensionTravel = 0.2f;
	public bool souFrente;
}

public class Wheel : MonoBehaviour
{
	public float brake, handbrake;
	public float suspensionTravel = 0.2f;
}

public class FuelTank : MonoBehaviour
{
	public float _currentFuel;
	public float tankCapacity = 600;
}

public class CarController : MonoBehaviour { }

public class MobileCarController : CarController { }

/*
 * Lays out the prefabs evenly on an ellipse around this object, then spins the object about the
 * camera's forward axis when Spin is called. Spin sets a flag that Update turns into a starting
 * speed, which decays each frame by lerping toward zero. Meanwhile the CheckWinner coroutine polls
 * the rotation until it settles, then picks the tagged element nearest the win bar and reports it.
 * The draw count goes down once per spin and decides whether the button is re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SWManager : MonoBehaviour
{

	[Header("Select Number of draws")]
	public int numOfDraws = 2;

	[Header("Center of Circle/Elipsoid")]
	public  Vector3 centerPos = Vector3 .zero;

	[Range(2f, 20f)]
	[Header("Strength to turn the Spinning Wheel")]
	public float impulse = 10f;

	[Range(0.5f, 10f)]
	[Header("Slows down the Spinning Wheel")]
	public float friction = 1f;


	[Header("If Random Impulse is true, Impulse will be random between [Impulse - Variation , Impulse + Variation]")]
	public bool randomImpulse = true;
	[Range(1f, 20f)]
	[Header("Variation allows different results everytime the wheel is activated")]
	public float variation = 4f;


	[Header("The Elements (Prefabs) on the Spinning Wheel")]
	public GameObject[] drawElements;

	GameObject go;


	[Header("Radius for each x,y axes")]
	public float radiusX;
	[Header("Radius for each x,y axes")]
	public float radiusY;
	private float rotationSpeed = 10f;


	[Header("Is it a Circular shape?")]
	public bool isCircular = false;

	[Header("Is it a 2D shape?")]
	public bool vertical = true;
	Vector3 pointPos;
	float timer;


	bool activate;

	Vector3 speed;



	Text debugText;



	GameObject winner;

	Button SpinButton;


	[Header("Send message to this GameObject at the end of each draw (Optional)")]
	public GameObject SendMessageGO;

	int qualObj;
	int objAtual;




	void Start()
	{

		// The Inspector value is replaced here: the centre takes this object's x and y, with z set
		// to 0.
		centerPos = new Vector3(transform.position.x, transform.position.y, 0);

		if (isCircular)
		{
			// A circle is an ellipse with equal radii, so radiusX sets both.
			radiusY = radiusX;
		}



		if (GameObject.Find("SWDebugText"))
		{
			debugText = GameObject.Find("SWDebugText").GetComponent<Text>();
		}
		else
		{
			Debug.Log("SW: SWDebugText not found. Rename a text element in the canvas as SWDebugText");
		}



		if (GameObject.Find("SWButton"))
		{
			SpinButton = GameObject.Find("SWButton").GetComponent<Button>();

		}
		else
		{
			Debug.Log("SW: SWButton not found. Rename the Spin Button in the canvas as SWButton");
		}



		for (int k = 0; k < drawElements.Length; k++)
		{
			// This is the fraction of a full turn. With 4 elements, k=1 gives 0.25 (90 degrees),
			// which places element 1 at (radiusX, 0) from the centre.
			float theta = (k * 1.0f) / drawElements.Length;


			float angle = theta * Mathf.PI * 2;


			// Sine on x and cosine on y put element 0 at (0, radiusY) and move toward +x as k
			// grows.
			float x = Mathf.Sin(angle) * radiusX;

			float y = Mathf.Cos(angle) * radiusY;

			if (vertical)
			{
				pointPos = new Vector3(x, y) + centerPos;
			}
			else if (!vertical)
			{
				pointPos = new Vector3(x, 0, y) + centerPos;
			}


			if (drawElements[k] != null)
			{
				go = Instantiate(drawElements[k], pointPos, Quaternion.identity);
				// Parenting makes the elements turn with the wheel.
				go.transform.SetParent(this.transform);
			}
			else
			{
				Debug.LogWarning("SW: The element " + k + " is null on the Spinning Wheel");
			}

		}


	}


	public void Spin()
	{
		activate = true;
		if (SendMessageGO)
		{
			SendMessageGO.SendMessage("LimpaTexto");
		}
		// Each call starts its own watcher coroutine, and that coroutine counts one draw.
		StartCoroutine(CheckWinner());

	}

	void Update()
	{
		// impulse
		if (activate)
		{
			if (SpinButton)
			{
				SpinButton.interactable = false;
			}

			// Each spin draws around the configured impulse, which itself stays as set.
			float impulseAtual = impulse;
			if (randomImpulse)
			{
				// With impulse 10 and variation 4, this gives a value from 6 to 14.
				impulseAtual = Random.Range((impulse - variation), (impulse + variation));
			}

			speed = new Vector3(0, impulseAtual, 0);

			// Clearing the flag makes the impulse apply only once per spin.
			activate = false;
		}

		// friction
		timer = Time.deltaTime * friction;
		// Each frame removes the fraction deltaTime·friction of the speed. At friction 1 and 60
		// fps that is about 1.7% per frame, so the decay is exponential and never reaches exactly
		// zero.
		speed = Vector3.Lerp(speed, Vector3.zero, timer);
		// speed.y times rotationSpeed is the angle turned this frame, in degrees, about the main
		// camera's forward axis.
		transform.Rotate(Camera.main.transform.forward * speed.y * rotationSpeed, Space.World);
	}

	IEnumerator CheckWinner()
	{
		bool finished = false;

		numOfDraws--;

		while (!finished)
		{
			// This reads the z component of the rotation quaternion, not an angle.
			float rotation1 = GetComponent<RectTransform>().rotation.z;
			// Rounding to steps of 1/2000 lets the nearly stopped wheel count as settled.
			rotation1 = Mathf.Round(rotation1 * 2000.0f) / 2000.0f;

			yield return new WaitForSeconds(0.4f);

			float rotation2 = GetComponent<RectTransform>().rotation.z;
			rotation2 = Mathf.Round(rotation2 * 2000.0f) / 2000.0f;



			// Two samples 0.4 s apart that match after rounding end the loop.
			if (rotation1 == rotation2)
			{
				finished = true;
			}

			if (debugText)
			{
				debugText.text = "Spinning...";
			}

		}


		// The button is re-enabled only while draws remain.
		if (numOfDraws > 0 && SpinButton)
		{
			SpinButton.interactable = true;
		}


		//check who has won!
		if (GameObject.Find("SWWinBar"))
		{
			winner = FindClosestElement(GameObject.Find("SWWinBar"));
		}
		else
		{
			Debug.LogError("SW: No winning bar found. Rename a canvas element as SWWinBar.");
			yield break;
		}

		if (debugText)
		{
			if (winner.GetComponentInChildren<Text>())
			{
				debugText.text = "Winner " + winner.GetComponentInChildren<Text>().text + "!";
			}
			else
			{
				debugText.text = "Winner " + winner.name + "!";
			}
		}


		//Send message function to GameObject
		if (SendMessageGO)
		{
			// objAtual is 1-based, so this sends a 0-based index in the order the tag search
			// returned the elements.
			SendMessageGO.SendMessage("ObjVencedor", (objAtual-1));
		}




		if (numOfDraws <= 0 && SpinButton)
		{

			SpinButton.interactable = false;
		}


	}

	/// <summary>
	/// Returns the nearest element
	/// </summary>
	GameObject FindClosestElement(GameObject win)
	{
		if(GameObject.FindGameObjectsWithTag("SWElement") != null)
		{

			GameObject[] gos;
			gos = GameObject.FindGameObjectsWithTag("SWElement");
			GameObject closest = null;
			float distance = Mathf.Infinity;
			Vector3 position = win.transform.position;


			// Both counters are reset here, so objAtual reflects only this search.
			qualObj = 0;
			objAtual = 0;


			foreach (GameObject go in gos)
			{
				qualObj = qualObj + 1;

				Vector3 diff = go.transform.position - position;
				float curDistance = diff.sqrMagnitude;
				// Strict less-than keeps the first of several equally distant elements.
				if (curDistance < distance)
				{
					closest = go;
					distance = curDistance;
					objAtual = qualObj;
				}
			}
			return closest;

		}
		else
		{
			Debug.LogError("SW: No elements found. Assign the TAG SWElement to all Prefabs included in the Spinning Wheel");
			return null;
		}


	}







}

/*
 * Draws a LineRenderer along a NavMesh path from the Drivetrain object to the EfeitoFundoFrete
 * object. Every intervalo seconds it moves itself to the player and recalculates the path. Each
 * frame it redraws the corners, with vertex 0 pinned to the player's live position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShowGoldenPath : MonoBehaviour {

	public Transform target;

	NavMeshPath path;

	float elapsed;

	private float tempoAtual;

	public LineRenderer line;

	public GameObject player;

	public float intervalo	=	5.0f;

	void Start()
	{
		// Detaching the object means that setting its position to the player's is not affected by
		// a parent's movement.
		this.transform.parent	=	null;
		path		= new NavMeshPath();
		elapsed = 0.0f;
		player	=	FindObjectOfType<Drivetrain> ().gameObject;
		target	=	FindObjectOfType<EfeitoFundoFrete> ().transform;
	}


	void Update (){

		if (target) {
			

			if (tempoAtual < Time.time) {
				tempoAtual	=	Time.time+intervalo;
				if (player) {
					this.transform.position		=	player.transform.position;
				} else {


					player	=	FindObjectOfType<Drivetrain> ().gameObject;

				}

				NavMesh.CalculatePath(this.transform.position, target.position, NavMesh.AllAreas, path);

			}
			// Fewer than two corners means no usable path, so the line keeps whatever it showed
			// before.
			if (path.corners.Length < 2)
				return;

			line.SetVertexCount(path.corners.Length);

			for (int i = 1; i < path.corners.Length; i++)
			{
				line.SetPosition(i, path.corners[i]);
			}
			if (player) {
				line.SetPosition(0, player.transform.position);
			}
		}

	}
}

/*
 * Scene tests for camera, sky and small object helper scripts. Each test builds the scripts'
 * objects by hand, sets their public fields and steps frames through Quadros at 0.02 s each, then
 * checks positions, active flags and render settings. Button methods are called directly between
 * frame steps, so each assert sees the state left by the last stepped frame or the last direct
 * call. SondaNeblina reads the global fog flag as each camera finishes rendering, so a per-camera
 * fog override can be seen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CenarioTeste : Cena
{
	/// <summary>
	/// Records whether RenderSettings.fog was on as this camera finished rendering, so two cameras
	/// in the same frame can be compared.
	/// </summary>
	class SondaNeblina : MonoBehaviour
	{
		public bool comNeblina;
		void OnPostRender() => comNeblina = RenderSettings.fog;
	}

	[Fact]
	public void J16_VistaDeDentroSoNaCamera0()
	{
		var troca = Novo<ChangeCamera>();
		// Camera 0 starts active and camera 1 inactive; the asserts expect the interior and
		// exterior objects to follow whichever camera is on.
		troca.cameras = new[] { Obj("Cabine"), Obj("Fora", null, false) };
		var interior = Novo<CameraInterior>();
		GameObject dentro = Obj("Volante"), fora = Obj("Carroceria");
		(interior.objDentro, interior.objFora) = (new[] { dentro }, new[] { fora });
		Quadros();
		Assert.True(dentro.activeSelf && !fora.activeSelf);
		troca.BotaoTrocaCamera();
		Quadros();
		Assert.True(!dentro.activeSelf && fora.activeSelf && troca.cameras[1].activeSelf && !troca.cameras[0].activeSelf);
		troca.BotaoTrocaCamera();
		Quadros();
		Assert.True(dentro.activeSelf && !fora.activeSelf && troca.cameras[0].activeSelf);
	}

	[Fact]
	public void J17_CameraPrincipalSegueOCaminhaoA24()
	{
		var camera = Novo<ChangeCamera>("CameraPrincipal");
		var caminhao = Novo<Drivetrain>("Caminhao");
		caminhao.transform.position = new Vector3(0, 0, 100);
		// With the truck at z = 100 and the main camera at the origin, two frames put the camera
		// at z = 76, 24 units behind along z.
		caminhao.gameObject.AddComponent<MudaDistCameraFollow>();
		Quadros(2);
		Assert.Equal(new Vector3(0, 0, 76), camera.transform.position);
	}

	[Fact]
	public void J18_CameraSeVoltaParaOAlvoEscolhido()
	{
		var olhar = Novo<SmoothLookAt>();
		olhar.target = new[] { Obj("Direita").transform, Obj("Atras").transform };
		olhar.target[0].position = new Vector3(10, 0, 0);
		olhar.target[1].position = new Vector3(0, 0, -10);
		// One frame turns only part way toward the right-hand target, so forward.x lands strictly
		// between 0.1 and 0.9; 100 more frames settle it exactly on Vector3.right.
		Quadros();
		Assert.InRange(olhar.transform.forward.x, 0.1f, 0.9f);
		Quadros(100);
		Assert.Equal(Vector3.right, olhar.transform.forward);
		olhar.OlharPara(1);
		Quadros(100);
		Assert.Equal(-Vector3.forward, olhar.transform.forward);
		// With TemOlhaLado(false) the request for target 0 does not turn the camera; once it is
		// back on, that request takes effect, and smooth = false makes it reach the target in a
		// single frame.
		olhar.TemOlhaLado(false);
		olhar.OlharPara(0);
		Quadros(100);
		Assert.Equal(-Vector3.forward, olhar.transform.forward);
		olhar.TemOlhaLado(true);
		olhar.smooth = false;
		Quadros();
		Assert.Equal(Vector3.right, olhar.transform.forward);
	}

	[Fact]
	public void J19_NeblinaPorCameraPelaHoraETrocaDeCeu()
	{
		var sondas = new[] { true, false }.Select(ligado =>
		{
			var camera = Novo<Camera>();
			var sonda = camera.gameObject.AddComponent<SondaNeblina>();
			// The first camera gets an enabled DesligarFog and the second a disabled one; the
			// asserts expect fog to be missing only from the first camera's render while the
			// global flag stays on.
			camera.gameObject.AddComponent<DesligarFog>().enabled = ligado;
			return sonda;
		}).ToArray();
		var ceu = Novo<TOD_Sky>();
		ceu.Cycle.Hour = 4;
		// The pairs are (start, end) fog distances. At hour 4 with qualNeblina 2 the test expects
		// 90/480, then 80/460 after 101 more frames, and the neblinaFixa pair 100/500 once the
		// hour is 12 and 3700 frames have passed.
		var neblina = Novo<ControlaNeblina>();
		(neblina.neblinaFixa, neblina.neblinaMedia) = (new Vector2(100, 500), new Vector2(60, 400));
		var mudaSky = Novo<MudaSky>();
		mudaSky.sky = new[] { Obj(), Obj(), Obj() };
		Quadros();
		neblina.qualNeblina = 2;
		Quadros();
		Assert.True(RenderSettings.fog);
		Assert.Equal((false, true), (sondas[0].comNeblina, sondas[1].comNeblina));
		Assert.Equal((90f, 480f), (RenderSettings.fogStartDistance, RenderSettings.fogEndDistance));
		Quadros(101);
		Assert.Equal((80f, 460f), (RenderSettings.fogStartDistance, RenderSettings.fogEndDistance));
		ceu.Cycle.Hour = 12;
		Quadros(3700);
		Assert.Equal((100f, 500f), (RenderSettings.fogStartDistance, RenderSettings.fogEndDistance));

		// One character per sky object, 1 when active: only the first sky starts on, and three
		// TrocaSky calls wrap back to it.
		string Ceus() => string.Concat(mudaSky.sky.Select(s => s.activeSelf ? 1 : 0));
		Assert.Equal("100", Ceus());
		mudaSky.TrocaSky();
		Assert.Equal("010", Ceus());
		mudaSky.TrocaSky();
		mudaSky.TrocaSky();
		Assert.Equal("100", Ceus());
	}

	[Fact]
	public void J20_AjudantesDeObjetos()
	{
		var pai = Obj("Pai");
		pai.transform.position = new Vector3(5, 0, 0);
		pai.transform.rotation = Quaternion.Euler(0, 90, 0);
		// The parent sits at x = 5 turned 90 degrees about y. The shadow is expected directly
		// above it at the asserted height, pointing down, with its up axis along world right,
		// which is the parent's forward after the turn.
		var sombra = Novo<BlobShadowController>("Sombra", pai).transform;
		var malha = Novo<Renderer>();
		malha.gameObject.AddComponent<DesligaMesh>();
		var giro = Novo<RotacionaObjeto>();
		giro.vel = new Vector3(0, 90, 0);
		// Local (0, 0, 1) under a 90 degree yaw at x = 5 is world (6, 0, 0); after UnParent the
		// object has no parent but keeps that world position.
		var solto = Novo<UnParent>("Solto", pai).transform;
		solto.localPosition = new Vector3(0, 0, 1);
		var copia = Novo<PosicionaObjeto>();
		copia.objPos = pai.transform;
		var spawn = Novo<PosicionaSpawn>();
		Obj("posTraffic").transform.position = new Vector3(3, 0, 0);
		Quadros();
		Assert.Equal(new Vector3(5, 8.246965f, 0), sombra.position);
		Assert.Equal(Vector3.down, sombra.forward);
		Assert.Equal(Vector3.right, sombra.rotation * Vector3.up);
		Assert.False(malha.enabled);
		Assert.Null(solto.parent);
		Assert.Equal(new Vector3(6, 0, 0), solto.position);
		Assert.Equal((pai.transform.position, pai.transform.rotation), (copia.transform.position, copia.transform.rotation));
		// After 241 frames the spawn point is still at the origin, and after 261 it is at
		// posTraffic's (3, 0, 0), so the move comes between 4.82 s and 5.22 s of frame time.
		Quadros(240);
		Assert.Equal(Vector3.zero, spawn.transform.position);
		Quadros(20);
		Assert.Equal(new Vector3(3, 0, 0), spawn.transform.position);
		// 261 frames of 0.02 s at 90 degrees per second is 469.8 degrees, which eulerAngles
		// reports as 109.8 after wrapping past 360.
		Assert.Equal(90 * 261 * 0.02f - 360, giro.transform.eulerAngles.y, 2);

		var grupo = Novo<qb_Group>();
		// AddObject reparents to the group and keeps the world position (6, 0, 0); CleanUp
		// destroys the group together with the child, so both fail Unity's null check.
		grupo.AddObject(solto.gameObject);
		Assert.Equal((grupo.transform, new Vector3(6, 0, 0)), (solto.parent, solto.position));
		grupo.CleanUp();
		Assert.True(!grupo.gameObject && !solto.gameObject);
	}
}

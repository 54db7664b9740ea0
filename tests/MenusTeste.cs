/*
 * Tests for menu, audio, advertising, promotion and prize-wheel components. Each test builds its
 * objects with Novo or Obj and runs them by advancing frames with Quadros. Results are read from
 * the state the test doubles record: scenes loaded by SceneManager, Advertisement's game id and
 * show count, Application's quit flag and opened URL, and PlayerPrefs values.
 */
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Receives the wheel's SendMessage calls, which reach these private methods by name. It counts
/// text clears and stores the winning index, which stays -1 until a spin ends.
/// </summary>
public class ReceptorRoda : MonoBehaviour
{
	public int limpezas, vencedor = -1;
	void LimpaTexto() => limpezas++;
	void ObjVencedor(int qual) => vencedor = qual;
}

public class MenusTeste : Cena
{
	[Fact]
	public void J48_AceleradorGuardaOBotaoApertadoDentroDoPrazo()
	{
		var gamePad = Novo<ConfiguraGamePad>();
		gamePad.joyNumber = 1;
		gamePad.joystickButtons = new[] { "button 0", "button 1", "button 2" };
		// One frame lets the component start before BotaoAcelerador opens the capture window.
		Quadros();
		gamePad.BotaoAcelerador();
		Quadros(10);
		// The key name joins "joystick", joyNumber and a joystickButtons entry, so this press maps
		// to "button 2".
		Input.SetKey("joystick 1 button 2", true);
		Quadros();
		Assert.Equal("button 2", gamePad.botaoAcelerador);

		// Nothing pressed within 3 s: a later press is not taken.
		Input.SetKey("joystick 1 button 2", false);
		gamePad.BotaoAcelerador();
		// Waiting 160 frames lets the capture window lapse, so the button 0 press that follows
		// must leave the earlier choice untouched.
		Quadros(160);
		Input.SetKey("joystick 1 button 0", true);
		Quadros();
		Assert.Equal("button 2", gamePad.botaoAcelerador);
	}

	[Fact]
	public void J41_SplashIniciaAnunciosEAbreOLoadingNoTempo()
	{
		var splash = Novo<Splash>();
		splash.initAd = true;
		splash.gameID = "123";
		splash.nextScene = "Mapa";
		// The first frame initialises ads with gameID and stores nextScene under "nLev".
		Quadros();
		Assert.Equal("123", Advertisement.initializedGameId);
		Assert.Equal("Mapa", PlayerPrefs.GetString("nLev"));
		// After 96 frames nothing is loaded. Within ten more frames "Loading" is the only scene
		// loaded, not nextScene itself.
		Quadros(95);
		Assert.Empty(SceneManager.loadedScenes);
		Quadros(10);
		Assert.Equal(new[] { "Loading" }, SceneManager.loadedScenes);
	}

	[Fact]
	public void J42_TeclaTAbreAFaseEEscapeSoltoSai()
	{
		Novo<AbreCena>().nomeFase = "Fase2";
		Novo<z_Sair>();
		// Holding Escape does not quit; the quit is requested on the frame the key is released.
		Input.SetKey(KeyCode.Escape, true);
		Quadros();
		Assert.False(Application.quitRequested);
		Input.SetKey(KeyCode.Escape, false);
		Quadros();
		Assert.True(Application.quitRequested);
		// T loads the scene named by nomeFase.
		Input.SetKey(KeyCode.T, true);
		Quadros();
		Assert.Equal(new[] { "Fase2" }, SceneManager.loadedScenes);
	}

	[Fact]
	public void J43_SomLigadoPorPadraoMantidoEntreCenasESonsNoIntervalo()
	{
		// Each sound component gets its own AudioSource on the same object, and the assertions
		// read that source.
		AudioSource Fonte<T>() where T : MonoBehaviour => Novo<T>().gameObject.AddComponent<AudioSource>();
		var musica = Fonte<Musica>();
		musica.volume = 0.5f;
		// With no saved setting, sound defaults to on: volume is raised to 1 and "nSoun" is stored
		// as 1.
		Quadros();
		Assert.Equal(1f, musica.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("nSoun"));
		musica.GetComponent<Musica>().DesligaSom();
		// After DesligaSom and a scene change, the first music object is still alive and silent.
		// Unity's bool conversion is false for destroyed objects. A new Musica also reads the
		// saved off setting.
		SceneManager.LoadScene("Mapa");
		var outraMusica = Fonte<Musica>();
		Quadros();
		Assert.True(musica);
		Assert.Equal(0f, musica.volume);
		Assert.Equal(0f, outraMusica.volume);

		var sons = Fonte<PlaySoundTempo>();
		var tocador = sons.GetComponent<PlaySoundTempo>();
		// With intervalo 5, the first one-shot plays within 245 frames and the second within the
		// next 10; each clip comes from sons.
		tocador.intervalo = 5;
		tocador.sons = new[] { new AudioClip(), new AudioClip() };
		Quadros(245);
		Assert.Single(sons.playedOneShots);
		Quadros(10);
		Assert.Equal(2, sons.playedOneShots.Count);
		Assert.All(sons.playedOneShots, som => Assert.Contains(som, tocador.sons));
	}

	[Fact]
	public void J44_PromocaoSoNoPrimeiroInicioDoDia()
	{
		// Storing yesterday's date under "cityNamedt" makes the next start the first one of the
		// day.
		ObscuredPrefs.SetString("cityNamedt", DateTime.Today.AddDays(-1).ToShortDateString());
		// Builds a fresh Promocoes with an inactive promo screen and active menus, then runs one
		// frame.
		Promocoes Inicia()
		{
			var promocao = Novo<Promocoes>();
			promocao.telaPromocao = Obj("Tela", ativo: false);
			promocao.outrosMenus = Obj("Menus");
			Quadros();
			return promocao;
		}
		var promo = Inicia();
		Assert.True(promo.telaPromocao.activeSelf);
		Assert.False(promo.outrosMenus.activeSelf);
		promo.FechaPromocao();
		Assert.False(promo.telaPromocao.activeSelf);
		Assert.True(promo.outrosMenus.activeSelf);

		// A second start on the same day leaves the promo hidden, so the first start must have
		// recorded today's date.
		SceneManager.LoadScene("Menu");
		promo = Inicia();
		Assert.False(promo.telaPromocao.activeSelf);
		Assert.True(promo.outrosMenus.activeSelf);
	}

	[Fact]
	public void J45_AvisoContaAteMenosUmEAnuncioSoQuandoPronto()
	{
		ObscuredPrefs.SetInt("s_a", 210);
		var aviso = Novo<VamosMostrarAdMob>();
		aviso.mensagem = Obj("Mensagem", ativo: false);
		aviso.adMobObject = Obj("AdMob", ativo: false);
		aviso.segundos = Novo<Text>();
		Novo<UAdsDorvenix>();
		// The warning and the AdMob object appear at once, but no ad is shown while Advertisement
		// is not ready.
		Quadros();
		Assert.True(aviso.mensagem.activeSelf && aviso.adMobObject.activeSelf);
		Assert.Equal(0, Advertisement.shown);
		// The countdown text reaches "0" with the message still up; the message is hidden only
		// when the text reaches "-1".
		Quadros(140);
		Assert.Equal("0", aviso.segundos.text);
		Assert.True(aviso.mensagem.activeSelf);
		Quadros(15);
		Assert.Equal("-1", aviso.segundos.text);
		Assert.False(aviso.mensagem.activeSelf);

		// Once an ad is ready, a newly started UAdsDorvenix shows it on its first frame.
		Advertisement.SetReady(ShowResult.Finished);
		Novo<UAdsDorvenix>();
		Quadros();
		Assert.Equal(1, Advertisement.shown);
	}

	[Fact]
	public void J46_BotaoAbreOLinkDosTemplates()
	{
		var link = Novo<VaiParaTemplatesSkins>();
		link.mLink = "https://modelos.example/peles";
		Quadros();
		// The button opens mLink unchanged through Application.OpenURL.
		link.BotaoVaiParaTemplates();
		Assert.Equal("https://modelos.example/peles", Application.openedURL);
	}

	[Fact]
	public void J47_RodaGiraParaEOElementoMaisPertoDaBarraVence()
	{
		var camera = Obj("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var texto = Novo<Text>("SWDebugText");
		var botao = Novo<Button>("SWButton");
		var barra = Obj("SWWinBar");
		barra.transform.position = new Vector3(1, -5, 0);
		var receptor = Novo<ReceptorRoda>();
		var modelos = Obj("Modelos", ativo: false);
		// The wheel is built on a RectTransform. Its four template elements sit under an inactive
		// parent and carry a "Rotulo" text used in the winner message.
		var roda = new GameObject("Roda", typeof(RectTransform)).AddComponent<SWManager>();
		roda.transform.position = new Vector3(1, 1, 7);
		roda.radiusX = 4;
		roda.radiusY = 2;
		// Without random impulse and with friction 10, each spin here settles within 100 frames.
		roda.randomImpulse = false;
		roda.friction = 10;
		roda.SendMessageGO = receptor.gameObject;
		roda.drawElements = Enumerable.Range(0, 4).Select(k =>
		{
			var elemento = Obj("Elemento", modelos);
			elemento.tag = "SWElement";
			Novo<Text>("Rotulo", elemento).text = "Premio" + k;
			return elemento;
		}).ToArray();
		Quadros();
		// Children lie on an ellipse around the centre, flattened to z 0: child 1 is at x 1+4=5
		// and child 2 at y 1-2=-1.
		Assert.Equal(new Vector3(5, 1, 0), roda.transform.GetChild(1).position);
		Assert.Equal(new Vector3(1, -1, 0), roda.transform.GetChild(2).position);

		// The button is disabled during each spin and re-enabled only after the first, so two
		// draws are allowed.
		foreach (bool aindaHaSorteio in new[] { true, false })
		{
			roda.Spin();
			Quadros();
			Assert.False(botao.interactable);
			Quadros(100);
			// The expected winner is the element whose final position is nearest the bar at (1,
			// -5, 0), compared by squared distance.
			var posicoes = Enumerable.Range(0, 4).Select(k => (roda.transform.GetChild(k).position - barra.transform.position).sqrMagnitude).ToList();
			int vencedor = posicoes.IndexOf(posicoes.Min());
			Assert.Equal("Winner Premio" + vencedor + "!", texto.text);
			Assert.Equal(vencedor, receptor.vencedor);
			Assert.Equal(aindaHaSorteio, botao.interactable);
		}
		// LimpaTexto was called once per spin.
		Assert.Equal(2, receptor.limpezas);
	}
}

/*
 * Garage and menu tests for buying accessories, skin images, the file dialog, textures, truck
 * choice and the wallet. Each test seeds PlayerPrefs or ObscuredPrefs, builds the scripts with
 * their fields filled, steps frames, and checks the saved keys and materials. One test reloads the
 * Garagem scene and builds the parts again to check what they restore from the saved keys on a
 * fresh start. Temporary files go into a new temp folder that the test deletes at its end.
 */
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GaragemTeste : Cena
{
	// What the Inspector holds: every object and text set, two options per category, prices 900 and 100.
	static void Preenche(MonoBehaviour c)
	{
		// Reflection over the public fields only; each is filled according to its type, and a
		// field of any other type keeps its value.
		foreach (var f in c.GetType().GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Obj(f.Name));
			else if (f.FieldType == typeof(GameObject[])) f.SetValue(c, new[] { Obj(f.Name + 0), Obj(f.Name + 1) });
			else if (f.FieldType == typeof(Text[])) f.SetValue(c, new[] { Novo<Text>(), Novo<Text>() });
			else if (f.FieldType == typeof(Text)) f.SetValue(c, Novo<Text>());
			else if (f.FieldType == typeof(bool[])) f.SetValue(c, new bool[2]);
			else if (f.FieldType == typeof(float[])) f.SetValue(c, new[] { 900f, 100f });
	}

	[Fact]
	public void J34_AcessorioCompradoComOSaldoEUsadoNoCaminhao()
	{
		ObscuredPrefs.SetFloat("tGraphic", 1000);
		var custom = Novo<Customizacao>();
		Preenche(custom);
		custom.meuId = "7";
		var oficina = Novo<ControlaOficinaAcessorios>();
		Preenche(oficina);
		Quadros();
		// The balance shows as "$ 1000.00" from the first frame.
		Assert.Equal("$ 1000.00", oficina.textDinheiro.text);

		oficina.BotaoTeto();
		Assert.True(oficina.fundoOpcoesTeto.activeSelf && oficina.botoesTeto[1].activeSelf);
		Assert.Equal("$ 100.00", oficina.textosPrecoTeto[1].text);
		// Picking option 1 previews it on the truck at once, lighting only luzesTeto[1]; buying it
		// at 100 leaves 900 and marks mTetComp_1, and using it saves choice 1 under the truck's
		// meuId 7.
		oficina.BotaoTetoOpcao(1);
		Assert.True(custom.luzesTeto[1].activeSelf);
		Assert.False(custom.luzesTeto[0].activeSelf);
		oficina.BotaoComprarTeto();
		Assert.Equal("$ 900.00", oficina.textDinheiro.text);
		Assert.Equal(900f, ObscuredPrefs.GetFloat("tGraphic"));
		Assert.Equal(1, PlayerPrefs.GetInt("mTetComp_1"));
		oficina.BotaoUsarTeto();
		Assert.Equal(1, PlayerPrefs.GetInt("mLuzesTeto_7"));

		// A price of 900 against a balance of 900 is refused.
		oficina.BotaoTetoOpcao(0);
		oficina.BotaoComprarTeto();
		Assert.Equal("$ 900.00", oficina.textDinheiro.text);
		Assert.False(PlayerPrefs.HasKey("mTetComp_0"));

		// The return button restores timeScale to 1 and loads Loading.
		Time.timeScale = 0;
		oficina.BotaoVoltaJogo();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { "Loading" }, SceneManager.loadedScenes);
	}

	/// <summary>
	/// Each part type with the PlayerPrefs key that the asserts expect it to store the image path
	/// under for idTruck "3".
	/// </summary>
	static readonly (string qual, Type tipo, string chave)[] partes =
	{
		("skin", typeof(SendMaterial), "sTex_3"), ("vidros", typeof(SendMaterialVidros), "vTex_3"),
		("detalhes", typeof(SendMaterialDetails), "dTex_3"), ("carroceria", typeof(SendMaterialCarroceria), "cTex_3"),
		("rodaFrente", typeof(SendMaterialRodaFrente), "cRFTex_3"), ("rodaTras", typeof(SendMaterialRodaTras), "cRTTex_3"),
	};

	/// <summary>
	/// The six types share the field names mMaterial, mDefault and idTruck and the method
	/// MudaDefault, so they are reached through dynamic; a new set is built after each scene load
	/// to act as a fresh start.
	/// </summary>
	static dynamic[] Partes(Texture2D padrao) => Array.ConvertAll(partes, p =>
	{
		dynamic parte = Obj(p.qual).AddComponent(p.tipo);
		parte.mMaterial = new Material();
		parte.mDefault = padrao;
		parte.idTruck = "3";
		return parte;
	});

	[Fact]
	public void J35_ImagemEscolhidaVaiParaCadaPecaEVoltaNoProximoInicio()
	{
		string imagem = Path.Combine(Directory.CreateTempSubdirectory().FullName, "pele.png");
		// A small PNG written to disk; the asserts expect it to load 3 pixels wide and 2 high.
		File.WriteAllBytes(imagem, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAAAAAC4HznGAAAAC0lEQVR4nGNggAAAAAgAAbdYc5UAAAAASUVORK5CYII="));
		var padrao = new Texture2D(8, 8);
		Novo<ControlaGaragem>().temCor = new[] { true };
		var dialogo = Novo<EvmeVik.FileDialog>();
		dialogo.selector = Novo<FileSelector>();
		var loader = Novo<ImageLoader>();
		loader.selector = dialogo.selector;
		loader.img = Novo<Image>();
		var pecas = Partes(padrao);
		// MudaCor shares the first part's material; loading an image is expected to disable it
		// while the material keeps cores[0].
		var cor = ((Component)pecas[0]).gameObject.AddComponent<MudaCor>();
		cor.mMaterial = pecas[0].mMaterial;
		cor.cores = new[] { new Color(1, 0, 0) };
		Quadros();
		Assert.Same(padrao, pecas[0].mMaterial.mainTexture);

		// One selection serves every part: each pass sets qualSkin, loads, and checks that part's
		// texture and its saved path key.
		dialogo.SelectFile(imagem);
		for (int i = 0; i < partes.Length; i++)
		{
			loader.qualSkin = partes[i].qual;
			loader.OnLoadClick();
			Quadros(2);
			Assert.Equal(3, (int)pecas[i].mMaterial.mainTexture.width);
			Assert.Equal(imagem, PlayerPrefs.GetString(partes[i].chave));
		}
		Assert.Equal(2, loader.img.sprite.texture.height);
		Assert.False(cor.enabled);
		Assert.Equal(cor.cores[0], cor.mMaterial.color);

		// After the reload the new parts take the image back from the saved paths, and MudaDefault
		// then returns each to the default texture.
		SceneManager.LoadScene("Garagem");
		pecas = Partes(padrao);
		Quadros(3);
		foreach (var peca in pecas)
		{
			Assert.Equal(2, (int)peca.mMaterial.mainTexture.height);
			peca.MudaDefault();
			Assert.Same(padrao, peca.mMaterial.mainTexture);
		}

		// After MudaDefault the saved path is empty: the next start stays on the default.
		SceneManager.LoadScene("Garagem");
		pecas = Partes(padrao);
		Quadros(3);
		Assert.All(pecas, peca => Assert.Same(padrao, peca.mMaterial.mainTexture));
		Directory.Delete(Path.GetDirectoryName(imagem), true);
	}

	[Fact]
	public void J36_ElementoAbrePastaOuEscolheArquivoEOTextoEGravado()
	{
		string pasta = Directory.CreateTempSubdirectory().FullName, arquivo = Path.Combine(pasta, "nota.txt");
		// The old text is longer than the new one, so the equality check also fails if saving
		// leaves the old tail in the file.
		File.WriteAllText(arquivo, "texto antigo e mais longo");
		var dialogo = Novo<EvmeVik.FileDialog>();
		dialogo.selector = Novo<FileSelector>();
		var elementoPasta = Novo<EvmeVik.FileListElement>();
		elementoPasta.instance = dialogo;
		elementoPasta.data = pasta;
		var elementoArquivo = Novo<EvmeVik.FileListElement>();
		elementoArquivo.instance = dialogo;
		elementoArquivo.isFile = true;
		elementoArquivo.data = arquivo;
		var saver = Novo<TextSaver>();
		saver.selector = dialogo.selector;
		saver.text = Novo<InputField>();
		saver.text.text = "ola";
		Quadros();

		// Clicking the folder element opens it, lists its one file and leaves the selection empty;
		// clicking the file element then selects the file for TextSaver.
		elementoPasta.OnClick();
		Assert.Equal(pasta, dialogo.currentDir);
		Assert.Equal(new[] { arquivo }, dialogo.files);
		Assert.Equal("", dialogo.selector.result);
		elementoArquivo.OnClick();
		saver.OnSaveClick();
		Assert.Equal("ola", File.ReadAllText(arquivo));
		Directory.Delete(pasta, true);
	}

	[Fact]
	public void J37_TexturaSalvaEscolhidaEMotoristaTrocaComASeta()
	{
		var texturas = new[] { new Texture2D(1, 1), new Texture2D(2, 2) };
		// Both scripts start from saved index 1; the texture script reads mnTex_5 because its myID
		// is 5.
		PlayerPrefs.SetInt("mnTex_5", 1);
		PlayerPrefs.SetInt("mDriverTexture", 1);
		var cor = Novo<MudaTexturaCor>();
		cor.texturas = texturas;
		cor.myID = 5;
		cor.mMaterial = new Material();
		var motorista = Novo<TrocaSkinMotorista>();
		motorista.texturas = texturas;
		motorista.souMenu = true;
		var pele = motorista.gameObject.AddComponent<Renderer>().material;
		Quadros();
		Assert.Same(texturas[1], cor.mMaterial.mainTexture);
		Assert.Same(texturas[1], pele.mainTexture);

		// Each press and release of the right arrow moves the driver to the other of the two
		// textures, from 1 to 0 and back, and saves the index.
		foreach (int esperada in new[] { 0, 1 })
		{
			Input.SetKey(KeyCode.RightArrow, true);
			Quadros();
			Input.SetKey(KeyCode.RightArrow, false);
			Quadros();
			Assert.Same(texturas[esperada], pele.mainTexture);
			Assert.Equal(esperada, PlayerPrefs.GetInt("mDriverTexture"));
		}
	}

	[Fact]
	public void J38_CaminhaoSalvoNaMarcaEShiftNTrocaPeloProximo()
	{
		ObscuredPrefs.SetInt("cCami", 2);
		var oficina = Novo<VeiculoOficina>();
		oficina.caminhoes = new[] { Obj("Cam0").transform, Obj("Cam1").transform, Obj("Cam2").transform };
		oficina.posicao = Obj("Marca").transform;
		oficina.posicao.position = new Vector3(5, 2, 1);
		Quadros();
		Assert.Equal("Cam2(Clone)", oficina.mCaminhao.name);
		// The saved index 2 spawns a clone of Cam2 at the mark's x and z, at height 0.4 rather
		// than the mark's 2.
		Assert.Equal(new Vector3(5, 0.4f, 1), oficina.mCaminhao.transform.position);

		void SoltaN(bool shift)
		{
			Input.SetKey(KeyCode.RightShift, shift);
			Input.SetKey(KeyCode.N, true);
			Quadros();
			Input.SetKey(KeyCode.N, false);
			Quadros();
		}
		// N released without right Shift does nothing.
		SoltaN(false);
		Assert.Equal("Cam2(Clone)", oficina.mCaminhao.name);
		// With right Shift held, N swaps the truck and destroys the old clone; from Cam2 the test
		// expects Cam1, then Cam2 again, each at the same spot.
		SoltaN(true);
		Assert.Equal("Cam1(Clone)", oficina.mCaminhao.name);
		Assert.Null(GameObject.Find("Cam2(Clone)"));
		Assert.Equal(new Vector3(5, 0.4f, 1), oficina.mCaminhao.transform.position);
		SoltaN(true);
		Assert.Equal("Cam2(Clone)", oficina.mCaminhao.name);
	}

	[Fact]
	public void J39_CarroDoMenuDePausaEEsteObjeto()
	{
		var menu = Novo<TelaPause>();
		var carro = Novo<EnviaDadoQualCarroMenu>();
		Quadros();
		// The script registers its own GameObject as the pause menu's carroPlayer.
		Assert.Same(carro.gameObject, menu.carroPlayer);
	}

	[Fact]
	public void J40_CarteiraCarregaGastaEGanha()
	{
		ObscuredPrefs.SetFloat("dmh", 500);
		ObscuredPrefs.SetInt("dmo", 3);
		var carteira = Novo<Dinh>();
		Quadros();
		// 500 minus 100 leaves 400 and 3 plus 2 gold gives 5; the casts read the stored values as
		// plain numbers.
		carteira.GastaDinh(100);
		carteira.AumentaOuro(2);
		Assert.Equal(400f, (float)carteira.mDinh);
		Assert.Equal(5, (int)carteira.mOuro);
	}
}

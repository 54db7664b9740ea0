using UnityEngine;
using Xunit;

// The engine stand-in is one static scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new, empty scene and builds the few objects its job needs, as a scene would.
/// </summary>
public abstract class Cena
{
	protected Cena() { Engine.Reset(); }

	protected static GameObject Obj(string nome = "Obj", GameObject pai = null, bool ativo = true)
	{
		var go = new GameObject(nome);
		if (pai) go.transform.parent = pai.transform;
		go.SetActive(ativo);
		return go;
	}

	protected static T Novo<T>(string nome = null, GameObject pai = null) where T : Component =>
		Obj(nome ?? typeof(T).Name, pai).AddComponent<T>();

	/// <summary>Steps n frames and checks that no script threw.</summary>
	protected static void Quadros(int n = 1, float dt = 0.02f)
	{
		for (int i = 0; i < n; i++) Engine.Frame(dt);
		Assert.Empty(Engine.Errors);
	}
}

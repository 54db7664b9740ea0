using UnityEngine;
using Xunit;

public class CaminhaoTeste : Cena
{
	[Fact]
	public void J10_RodasTrocadasPelosPrefabsComAViradaDeCadaLado()
	{
		var montagens = new System.Collections.Generic.Dictionary<string, GameObject>();
		foreach (var nome in new[] { "fr_Disk", "fl_Disk", "rr_Disk", "rl_Disk" })
		{
			montagens[nome] = Obj(nome);
			Obj("RodaVelha", montagens[nome]);
		}
		var rodas = Novo<ControladorRodasCaminhao>();
		rodas.roda = new[] { Obj("Frente0").transform };
		rodas.inverteRotacao = new[] { false, false };
		rodas.rodaTraseira = new[] { Obj("Tras0").transform, Obj("Tras1").transform };
		rodas.inverteRodaTraseira = new[] { false, true };
		rodas.rodaTrasAtual = 1;
		Quadros();

		float Virada(string montagem)
		{
			Transform filho = montagens[montagem].transform.GetChild(0);
			Assert.Equal(1, montagens[montagem].transform.childCount);
			return Quaternion.Angle(filho.rotation, Quaternion.identity);
		}
		Assert.Equal("Tras1(Clone)", montagens["rl_Disk"].transform.GetChild(0).name);
		Assert.Equal(180f, Virada("fr_Disk"), 1);
		Assert.Equal(0f, Virada("fl_Disk"), 1);
		// The rear pair follows the rear flag (true): the left side turns, not the right.
		Assert.Equal(0f, Virada("rr_Disk"), 1);
		Assert.Equal(180f, Virada("rl_Disk"), 1);
	}
}

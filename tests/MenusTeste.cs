using UnityEngine;
using Xunit;

public class MenusTeste : Cena
{
	[Fact]
	public void J48_AceleradorGuardaOBotaoApertadoDentroDoPrazo()
	{
		var gamePad = Novo<ConfiguraGamePad>();
		gamePad.joyNumber = 1;
		gamePad.joystickButtons = new[] { "button 0", "button 1", "button 2" };
		Quadros();
		gamePad.BotaoAcelerador();
		Quadros(10);
		Input.SetKey("joystick 1 button 2", true);
		Quadros();
		Assert.Equal("button 2", gamePad.botaoAcelerador);

		// Nothing pressed within 3 s: a later press is not taken.
		Input.SetKey("joystick 1 button 2", false);
		gamePad.BotaoAcelerador();
		Quadros(160);
		Input.SetKey("joystick 1 button 0", true);
		Quadros();
		Assert.Equal("button 2", gamePad.botaoAcelerador);
	}
}

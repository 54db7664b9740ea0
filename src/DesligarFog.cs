using UnityEngine;

/// <summary>
/// Turns fog off for its camera while this component is enabled, then restores the global setting
/// after rendering.
/// </summary>
public class DesligarFog : MonoBehaviour
{
	bool revertFogState;
	
	void OnPreRender(){
		revertFogState = RenderSettings.fog;
		RenderSettings.fog = false;
	}
	
	void OnPostRender(){
		RenderSettings.fog = revertFogState;
	}
}

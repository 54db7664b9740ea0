using UnityEngine;

/// <summary>
/// Sets fog per camera to whether this component is enabled, then restores the global setting after
/// rendering.
/// </summary>
public class DesligarFog : MonoBehaviour
{
	bool revertFogState;
	
	void OnPreRender(){
		revertFogState = RenderSettings.fog;
		RenderSettings.fog = enabled;
	}
	
	void OnPostRender(){
		RenderSettings.fog = revertFogState;
	}
}

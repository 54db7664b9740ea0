// Stand-in for the sky package's TOD_Sky component: only the clock the scripts read (Cycle.Hour, Day,
// Month, Year), plain state that the host sets. No sky is drawn and the clock does not run by itself.
using UnityEngine;

public class TOD_Sky : MonoBehaviour
{
	public TOD_CycleParameters Cycle;
}

[System.Serializable]
public class TOD_CycleParameters
{
	public float Hour = 12;
	public int Day = 1;
	public int Month = 1;
	public int Year = 2000;
}

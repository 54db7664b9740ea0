using UnityEngine;

/// <summary>
/// Marks the freight's destination; the route line is drawn to it.
/// </summary>
public class EfeitoFundoFrete : MonoBehaviour {
}

using UnityEngine;

/// <summary>
/// The mobile (touch) driving control; the controller switch turns it off.
/// </summary>
public class MobileControlDorvenix : MonoBehaviour {
}

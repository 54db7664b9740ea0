/*
 * Holds a single public Vector3, anchorQuinta, which is serialized for the inspector.
 */
using UnityEngine;

public class AnchorQuintaRoda : MonoBehaviour
{
    public Vector3 anchorQuinta;
}

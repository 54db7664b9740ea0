/*
 * Gathers objects by making them children of this transform. CleanUp destroys the group and its
 * children at once. The visible and frozen flags are only stored.
 */
using UnityEngine;

public class qb_Group : MonoBehaviour {

    public string groupName;

    private bool visible;
    private bool frozen = false;

    public void AddObject(GameObject newObject) {
        newObject.transform.parent = this.transform;
    }
    public void Hide() { visible = false; }
    public void Show() { visible = true; }
    public void Freeze() { frozen = true; }
    public void UnFreeze() { frozen = false; }
    public void CleanUp() { DestroyImmediate(gameObject); }
}

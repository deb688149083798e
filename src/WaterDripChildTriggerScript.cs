/// <summary>
/// Forwards FocusPlane trigger contacts to parent objects: entering sends SetFocus(true) and
/// leaving sends SetFocus(false) through SendMessageUpwards, which also reaches this object's
/// components.
/// </summary>
[System.Serializable]
public class WaterDripChildTriggerScript : UnityEngine.MonoBehaviour {
    public virtual void Main() {
    }
    public virtual void OnTriggerEnter( UnityEngine.Collider other ) {
        if (((UnityEngine.Component)other).tag == "FocusPlane") {
            SendMessageUpwards("SetFocus", ((object)(true)));
        }
    }

    public virtual void OnTriggerExit( UnityEngine.Collider other ) {
        if (((UnityEngine.Component)other).tag == "FocusPlane") {
            SendMessageUpwards("SetFocus", ((object)(false)));
        }
    }
}

/// <summary>
/// Re-enables the assigned hv component each time this behaviour is enabled.
/// </summary>
[System.Serializable]
public class boad : UnityEngine.MonoBehaviour {
    public LoopRotation_inver hv;
    public boad() {
    }
    public virtual void OnEnable() => hv.enabled = true;
}

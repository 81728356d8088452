using UnityEngine;

/// <summary>
/// Blinks a boss after a hit: onenabled turns it on, then every interval steps render is hidden or
/// shown, for time seconds; then render stays shown and this turns itself off.
/// </summary>
[System.Serializable]
public class tenmetu : MonoBehaviour {
	public Renderer render;
	public float time = 2f;
	public int interval = 5;
	private float blinkTime;
	private int stepCount;
	float time_update = 0.02f;
	
	public virtual void Start() {
		// Off until the first hit, as CameraMoveTurn waits for anStart.
		enabled = false;
	}
	
	public virtual void OnEnable() {
		blinkTime = 0;
		stepCount = 0;
	}
	
	public virtual void Update() {
		time_update += Time.deltaTime;
		if(time_update < 0.02f)return;
		time_update -= 0.02f;
		
		blinkTime += 0.02f;
		if(blinkTime >= time){
			render.enabled = true;
			enabled = false;
			return;
		}
		stepCount++;
		if(stepCount >= interval){
			stepCount = 0;
			render.enabled = !render.enabled;
		}
	}
	
	public virtual void onenabled() {
		enabled = true;
	}
	
	public virtual void Main() {
	}
}

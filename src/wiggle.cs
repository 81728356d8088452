using UnityEngine;

/// <summary>
/// Shakes its object: once enabled, each 0.02 s step for time seconds it sits distance to one side,
/// then the other; then it is back at rest and disabled. wigglee starts it again.
/// </summary>
[System.Serializable]
public class wiggle : MonoBehaviour {
	public float time = 0.3f;
	public float distance = 0.1f;
	private Vector3 restPosi;
	private float wiggleTime;
	private float side = 1;
	float time_update = 0.02f;
	
	public virtual void OnEnable() {
		restPosi = transform.position;
		wiggleTime = 0;
	}
	
	public virtual void Update() {
		time_update += Time.deltaTime;
		if(time_update < 0.02f)return;
		time_update -= 0.02f;
		
		wiggleTime += 0.02f;
		if(wiggleTime >= time){
			transform.position = restPosi;
			enabled = false;
			return;
		}
		side *= -1;
		transform.position = restPosi + Vector3.right * distance * side;
	}
	
	public virtual void wigglee() {
		if(enabled)wiggleTime = 0;
		else enabled = true;
	}
	
	public virtual void Main() {
	}
}

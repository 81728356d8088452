/*
 * Hooks four handlers to Gesture's static events while enabled and unhooks them when disabled.
 * Only the drag handlers act, by logging.
 */
using UnityEngine;

[System.Serializable]
public class Listener : MonoBehaviour {

	public virtual void  Start (){
	}
	public virtual void  OnEnable (){
		Gesture.onMultiTapE += OnTap;
		Gesture.onPinchE += OnPinch;
		Gesture.onDraggingStartE += OnDraggingStart;
		Gesture.onDraggingE += OnDragging;
	}
	
	public virtual void  OnDisable (){
		// Static events would otherwise keep calling this component after it is disabled.
		Gesture.onMultiTapE -= OnTap;
		Gesture.onPinchE -= OnPinch;
		Gesture.onDraggingStartE -= OnDraggingStart;
		Gesture.onDraggingE -= OnDragging;
	}
	public virtual void  Update (){
	}
	
	public virtual void OnTap (Tap tap){
	}
	
	public virtual void  OnDragging (DragInfo info){
		// The segment's start is the current position minus this step's delta.
		Debug.Log("user is dragging on screen from "+(Vector3)(info.pos - info.delta)+" to "+info.pos);
	}
	
	public virtual void  OnDraggingStart (DragInfo info){
		Debug.Log("A drag event with "+info.fingerCount+" finger(s) has been detected");
	}
	
	public virtual void  OnPinch (PinchInfo pinfo){
	}
}

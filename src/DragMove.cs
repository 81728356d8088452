/*
 * Makes the player follow a finger horizontally and tilt with swipe speed, stepping in fixed
 * 0.02-second ticks. Each tick handles every touch in turn, so with several fingers the last one
 * decides the position and tilt.
 */
using UnityEngine;

[System.Serializable]
public class DragMove : MonoBehaviour {
	public GameObject player;
	private Vector3 MovePoint;
	private float skin = 2.4f;//旋轉角量
	float time_update = 0.02f;
	public virtual void Update () {
		time_update += Time.deltaTime;
		if(time_update >= 0.02f)
		{
			// Subtracting the tick length instead of resetting to zero keeps the leftover time for
			// the next tick.
			time_update-=0.02f;
			////////獲取手指觸碰螢幕位置並換算成3D世界位置//////////////////////
			for(int fingers = 0; fingers < Input.touchCount; fingers ++){
			MovePoint = Input.GetTouch(fingers).position;
			// ScreenToWorldPoint treats this z as the distance from the camera.
			MovePoint.z = transform.position.z;
			MovePoint = camera.ScreenToWorldPoint(MovePoint);
			////////讓飛機水平位置跟隨手指位移//////////////////////
			float changeX = MovePoint.x;//改變物件X軸
			player.transform.position = new Vector3(changeX, player.transform.position.y , player.transform.position.z);//改變後的新位置
			if(Mathf.Abs(Input.GetTouch(fingers).deltaPosition.x)>=3){
			player.transform.eulerAngles = new Vector3(0,0, Input.GetTouch(fingers).deltaPosition.x * -1);//轉向(逆時針轉動,所以最後一位取-1)
			skin = Input.GetTouch(fingers).deltaPosition.x;
			}else{
				if(Mathf.Abs(skin) > 0.2f)
				{
					// A slow finger lets the tilt ease back. For example, a delta of 10 goes to
					// 9.5, 9.025 and so on, and is snapped to zero after about 77 ticks.
					skin *= 0.95f;
					player.transform.eulerAngles = new Vector3(0,0, skin * -1);
				}
				else
					player.transform.eulerAngles = new Vector3(0,0, 0);
			}
			}
		}
	}
}

/*
 * Reacts when its trigger meets a collider tagged Enemy, running as a coroutine. It sends stop,
 * death and camera-shake messages, halts scrolling and drag input, then waits half a second before
 * requesting game over. Because every message uses DontRequireReceiver, a missing handler raises
 * no error.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class player : MonoBehaviour
{
    public GameObject ScrollCamera;
    public DragMove DragMove;
    
	public virtual void Start()
	{
		
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
        switch (other.tag)
        {
            case "Enemy":       
                    St.Stobj.SendMessage("BgmStopKan", SendMessageOptions.DontRequireReceiver);
                    St.Stobj.SendMessage("Pdead_bgm", SendMessageOptions.DontRequireReceiver);
                    St._kamera.SendMessage("wigglee", SendMessageOptions.DontRequireReceiver);
                    ScrollCamera.SendMessage("PlayerStopKan", SendMessageOptions.DontRequireReceiver);
                    DragMove.enabled = false;
                    // Drag input is disabled before this wait, so the player cannot move during
                    // the delay before game over.
                    yield return new WaitForSeconds(0.5f);
                    St.Stobj.SendMessage("gameover_comp2", SendMessageOptions.DontRequireReceiver);
                break;
        }
	}

}

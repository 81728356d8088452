/*
 * Pans the camera from where it is to a goal marker, holds it there, then pans back and hands
 * control back to the follow script. anStart begins the run by disabling SmoothFollow2D and
 * sending MoveStopKan true. Update moves toward the goal, and Uturn waits TurnInterval and
 * switches to the return leg. On arrival back at the start, Update sends MoveStopKan false and
 * notifies CameraMoveTurnReturn. The component stays disabled between legs, so Update only runs
 * while panning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CameraMoveTurn : MonoBehaviour
{
    public GameObject CameraMoveTurnReturn;
    public GameObject Kamera;
    public GameObject GoalObj;
    public SmoothFollow2D SmoothFollow2D;

    public float speed;
    public float TurnInterval;

    private bool turnBoo;
    private Vector3 StartPosi;
    private Vector3 GoalPosi;
    private Vector3 dir;
    private float _speed;

    public CameraMoveTurn()
    {
        this.speed = 0.1f;
        this.TurnInterval = 3;
    }

    public virtual void Start()
    {
        base.enabled = false;
    }

    public virtual IEnumerator anStart()
    {
        base.enabled = true;

        this._speed = this.speed;

        this.StartPosi = this.Kamera.transform.position;
        this.GoalPosi = this.GoalObj.transform.position;

        this.SmoothFollow2D.enabled = false;
        // Only the goal's position is kept; the object itself is destroyed.
        UnityEngine.Object.Destroy(this.GoalObj);

        yield return new WaitForSeconds(0.1f);

        St.Stobj.SendMessage("MoveStopKan", true, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Update()
    {
        if (!this.turnBoo)
        {
            this.dir = Vector3.Normalize((this.GoalPosi - this.Kamera.transform.position));
            // Moves speed units each frame, not scaled by frame time.
            this.Kamera.transform.position = (this.Kamera.transform.position + (this.dir*this.speed));
            if ((Vector3.Distance(this.GoalPosi, this.Kamera.transform.position) < 1.5f))
            {
                // speed is zeroed on arrival and restored from _speed by Uturn for the way back.
                this.speed = 0;
                this.StartCoroutine_Auto(this.Uturn());
                base.enabled = false;
            }
        }
        else
        {
            this.dir = Vector3.Normalize((this.StartPosi - this.Kamera.transform.position));
            this.Kamera.transform.position = (this.Kamera.transform.position + (this.dir*this.speed));
            if ((Vector3.Distance(this.StartPosi, this.Kamera.transform.position) < 0.3f))
            {
                // Snaps to the exact start so the follow script resumes from where the run began.
                this.Kamera.transform.position = this.StartPosi;
                this.speed = 0;
                this.SmoothFollow2D.enabled = true;
                St.Stobj.SendMessage("MoveStopKan", false, SendMessageOptions.DontRequireReceiver);

                this.CameraMoveTurnReturn.SendMessage("CameraMoveTurnReturnComp", SendMessageOptions.DontRequireReceiver);

                base.enabled = false;
            }
        }
    }

    public virtual IEnumerator Uturn()
    {
        this.CameraMoveTurnReturn.SendMessage("CameraMoveTurnReturn", SendMessageOptions.DontRequireReceiver);

        yield return new WaitForSeconds(this.TurnInterval);

        base.enabled = true;
        this.turnBoo = true;
        this.speed = this._speed;
    }

    public virtual void Main()
    {
    }
}

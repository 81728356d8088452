using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Boss0 : MonoBehaviour
{
    public GameObject St_BossFlag;
    public GameObject attackMode;

    private Vector3 _StartPosition;
    public float jumpSpeed;
    public float jump_gravity;
    public float interval;

    private Vector3 play_posi;
    private float defaultZ;
    private Vector3 velocity;
    private Vector3 movement;
    private bool muteki;
    private bool muteki_interval;
    private float time_update;

    public Boss0()
    {
        this.jumpSpeed = 16;
        this.interval = 2f;
        this.movement = Vector3.zero;
        this.time_update = 0.02f;
    }

    public virtual void Start()
    {
        // The start position is the landing spot; Nomuteki fires when the boss is back down to
        // within 0.1 above it.
        this._StartPosition = base.transform.position;
        this.defaultZ = base.transform.position.z;
    }

    public virtual void Update()
    {
        // Movement runs in fixed 0.02 s steps, at most one step per frame.
        this.time_update += Time.deltaTime;
        if (!(this.time_update < 0.02f))
        {
            this.time_update -= 0.02f;

            Vector3 move = Vector3.zero;

            // z is pinned to its starting value every step.
            Vector3 vector = base.transform.position;
            vector.z = this.defaultZ;
            base.transform.position = vector;

            // The step uses this step's velocity before gravity is applied to it.
            move.y += this.velocity.y;

            // Gravity acts only while airborne after a hit. jump_gravity scales it, and a value of
            // 0 means the boss never falls back.
            if (this.muteki)
                this.velocity.y += (Physics.gravity.y*0.02f*this.jump_gravity);

            // Landed means at or below the start (within 0.1 above it) and not rising, so a fall
            // faster than 0.1 a step cannot pass it. This fires every step while standing, but
            // Nomuteki does nothing unless a hit is pending.
            if ((base.transform.position.y < (this._StartPosition.y + 0.1f))
                && !(move.y > 0)
               )
                this.StartCoroutine_Auto(this.Nomuteki());

            move *= 0.02f;

            base.transform.position = (base.transform.position + move);
        }
    }

    public virtual void enemy_dead()
    {
        this.St_BossFlag.SendMessage("BossHitKan", base.transform.gameObject, SendMessageOptions.DontRequireReceiver);
    }

    public virtual void HitOnTrigger()
    {
        // Further hits are ignored until the boss lands. A hit launches it at jumpSpeed (16 by
        // default).
        if (!this.muteki_interval)
        {
            this.velocity.y = this.jumpSpeed;
            this.muteki_interval = true;
            this.muteki = true;
        }
    }

    /// <summary>
    /// Clears the jump state and hides attackMode for interval seconds (2 by default).
    /// </summary>
    public virtual IEnumerator Nomuteki()
    {
        if (this.muteki_interval)
        {
            this.muteki_interval = false;
            this.muteki = false;
            this.velocity.y = 0;

            this.attackMode.SetActiveRecursively(false);

            yield return new WaitForSeconds(this.interval);

            this.attackMode.SetActiveRecursively(true);
        }
    }

    public virtual void visible_off()
    {
        this.off();
    }

    public virtual void off()
    {
        // Requires a parent transform.
        base.gameObject.transform.parent.gameObject.SendMessage("enemy_off", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main()
    {
    }
}

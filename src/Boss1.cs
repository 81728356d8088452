/*
 * Moves a boss back and forth along x between two marker positions in 0.02-second steps, easing
 * its speed up and down and turning it 180 degrees each time it reverses. Each step, Update picks
 * the goal marker from r_boo, ramps MoveSkin toward +1 or -1 by the goal's side, and moves by it.
 * It flips r_boo once MoveSkin changes sign, which also starts the turn. enemy_dead sends the hit
 * to the boss flag object, stops patrolling so the boss rises, and disables its collider for
 * hit_interval seconds before playing its animation. animationComp resumes patrolling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Boss1 : MonoBehaviour
{
    public float hit_interval;
    public float M_skin;
    public float forwardSpeed;
    public float backwardSpeed;
    public GameObject pingleft;
    public GameObject pingright;
    public GameObject St_BossFlag;
    public tenmetu tenmetu;

    private Vector3 _pingleft;
    private Vector3 _pingright;
    private Vector3 _ping_goal;
    private Vector3 rvec;
    private Vector3 play_posi;
    private float MoveSkin;
    private bool move_stop;

    private float defaultZ;
    private Vector3 velocity;
    private int r_int;
    private int r_boo;
    private bool r_interval;
    private int rotate_int;

    private Vector3 movement;
    private bool MoveStop;
    private float time_update;

    public Boss1()
    {
        this.hit_interval = 2f;
        this.forwardSpeed = 4;
        this.backwardSpeed = 4;
        this.r_int = 180;
        // 3 makes the right marker the first goal; r_int starting at 180 means no turn runs at
        // spawn.
        this.r_boo = 3;
        this.movement = Vector3.zero;
        this.time_update = 0.02f;
    }

    public virtual void Start()
    {
        // Only the marker positions are kept; the marker objects are destroyed right after.
        this._pingleft = this.pingleft.transform.position;
        this._pingright = this.pingright.transform.position;
        UnityEngine.Object.Destroy(this.pingleft);
        UnityEngine.Object.Destroy(this.pingright);
        this.defaultZ = base.transform.position.z;
    }

    public virtual void Update()
    {
        this.time_update += Time.deltaTime;
        // Steps at most once per frame. Because time_update starts at 0.02, the first frame steps
        // at once. Leftover time carries over, so a 0.05-second frame leaves 0.03 for the next.
        if (!(this.time_update < 0.02f))
        {
            this.time_update -= 0.02f;

            switch (this.r_boo)
            {
                case 1:
                    this._ping_goal = this._pingleft;
                    break;
                case 3:
                    this._ping_goal = this._pingright;
                    break;
            }

            Vector3 playing = Vector3.zero;

            Vector3 vector = base.transform.position;
            vector.z = this.defaultZ;
            base.transform.position = vector;

            this.play_posi = Vector3.Normalize((this._ping_goal - base.transform.position));

            // MoveSkin only ramps toward the goal's side, so the boss overshoots a marker and
            // slows before reversing: with M_skin 0.1 and MoveSkin 1, it takes 10 steps past the
            // right marker to reach 0. MoveSkin can pass 1 or -1 by up to M_skin for one step
            // before being clamped.
            if (!(this.play_posi.x < 0))
            {
                if (!(this.MoveSkin < 1))
                    this.MoveSkin = 1;
                else
                    this.MoveSkin += this.M_skin;
            }

            else if (!(this.play_posi.x > 0))
            {
                if (!(this.MoveSkin > -1))
                    this.MoveSkin = -1;
                else
                    this.MoveSkin -= this.M_skin;
            }

            switch (this.move_stop)
            {
                case true:
                    // Eases MoveSkin back toward 0 by M_skin a step and snaps it to 0 once within
                    // 0.1.
                    if (Mathf.Abs(this.MoveSkin) > 0.1f)
                    {
                        if (this.MoveSkin > 0)
                            this.MoveSkin -= this.M_skin;
                        else if (this.MoveSkin < 0)
                            this.MoveSkin += this.M_skin;
                    }
                    else
                        this.MoveSkin = 0;
                    break;
            }

            // MoveSkin scales the speed, so forwardSpeed 4 at MoveSkin 0.5 moves 4 * 0.5 * 0.02 =
            // 0.04 a step.
            if (!(this.MoveSkin < 0))
                playing = (Vector3.right*this.forwardSpeed*this.MoveSkin);
            else
                playing = (Vector3.right*this.backwardSpeed*this.MoveSkin);

            playing.y += this.velocity.y;

            playing *= 0.02f;

            if (!this.MoveStop)
            {
                base.transform.position = (base.transform.position + playing);
            }
            else
            {
                // While stopped after a hit, the boss rises 0.02 a step until its y passes 4.
                if (!(base.transform.position.y > 4))
                {
                    vector = base.transform.position;
                    vector.y += 0.02f;
                    base.transform.position = vector;
                }
            }

            // No reversal is taken mid-turn; a sign change of MoveSkin sets the other goal and
            // resets r_int to start a turn.
            if (!this.r_interval)
            {
                if (this.MoveSkin > 0)
                {
                    if (this.r_boo == 3)
                    {
                    }
                    else
                    {
                        this.r_boo = 3;
                        this.r_int = 0;
                    }
                }

                else if (this.MoveSkin < 0)
                {
                    if (this.r_boo == 1)
                    {
                    }
                    else
                    {
                        this.r_boo = 1;
                        this.r_int = 0;
                    }
                }
            }

            switch (this.r_boo)
            {
                case 1:
                    // A turn is 20 steps of 9 degrees; r_interval stays true until r_int reaches
                    // 180.
                    if (this.r_int < 180)
                    {
                        this.r_interval = true;
                        base.transform.Rotate(0, 9, 0);
                        this.r_int += 9;
                    }
                    else if (this.r_int >= 180)
                        this.r_interval = false;
                    break;

                case 3:
                    if (this.r_int < 180)
                    {
                        this.r_interval = true;
                        base.transform.Rotate(0, -9, 0);
                        this.r_int += 9;
                    }
                    else if (this.r_int >= 180)
                        this.r_interval = false;
                    break;
            }
        }
    }

    public virtual IEnumerator enemy_dead()
    {
        this.St_BossFlag.SendMessage("BossHitKan", base.transform.gameObject, SendMessageOptions.DontRequireReceiver);

        this.tenmetu.onenabled();

        this.MoveStop = true;
        // With the collider off, further hits do not register during hit_interval.
        base.collider.enabled = false;

        yield return new WaitForSeconds(this.hit_interval);

        base.collider.enabled = true;
        this.r_boo = 1;
        base.animation.Play();
    }

    public virtual void animationComp()
    {
        // Makes the left marker the goal without resetting r_int, so no turn starts here.
        this.r_boo = 1;
        this.MoveStop = false;
        base.collider.enabled = true;
    }

    public virtual void animationFalse()
    {
        base.collider.enabled = false;
    }

    public virtual void visible_off()
    {
        this.off();
    }

    public virtual void off()
    {
        // Needs a parent object, which receives enemy_off.
        base.gameObject.transform.parent.gameObject.SendMessage("enemy_off", SendMessageOptions.DontRequireReceiver);
    }

    public virtual void Main()
    {
    }
}

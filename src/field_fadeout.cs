/*
 * Waits delay seconds, then empties a UI sprite's fill by speed each 0.02-second step and
 * deactivates the object once the fill is gone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class field_fadeout : MonoBehaviour
{
    private UISprite sprite;
    private float time_update;
    public float delay;
    public float speed;
    private float SpeedD;

    public field_fadeout()
    {
        this.time_update = 0.02f;
        this.delay = 1f;
        this.speed = -0.01f;
    }

    public virtual IEnumerator Start()
    {
        this.SpeedD = this.speed;
        // speed is held at 0 during the delay and restored after it.
        this.speed = 0;
        base.enabled = false;

        this.sprite = base.GetComponent<UISprite>();

        yield return new WaitForSeconds(this.delay);

        this.speed = this.SpeedD;
        base.enabled = true;
    }

    public virtual void Update()
    {
        this.time_update += Time.deltaTime;
        if (!(this.time_update < 0.02f))
        {
            this.time_update -= 0.02f;
            this.sprite.fillAmount += (this.speed);

            // With the default -0.01, a full fill of 1 empties in 100 steps, about 2 seconds.
            if (!(0 < this.sprite.fillAmount))
                base.gameObject.SetActiveRecursively(false);
        }
    }

    public virtual void Main()
    {
    }
}

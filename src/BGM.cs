/*
 * Plays a music track as an optional intro followed by a looping body on one AudioSource, and
 * plays sound effects as one-shots over it. Start begins the intro, or starts the loop at once
 * when no intro clip is set. Update then waits for the intro to end, swaps in the loop clip and
 * disables the component so the check stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class BGM : MonoBehaviour
{
    AudioSource main;
    public AudioClip main_stage01_intro;
    public AudioClip main_stage01_loop;
    public AudioClip EnterBgm;
    public AudioClip player_dead;
    public AudioClip playerGard;
    public AudioClip enemy_dead;
    public AudioClip jankenpon;
    public AudioClip GameEndBgm;

    public virtual void Start()
    {
        // With no intro, the loop starts straight away and the component turns itself off, since
        // there is nothing for Update to wait for.
        if ((this.main_stage01_intro == null))
        {
            this.main.clip = this.main_stage01_loop;
            this.main.loop = true;
            this.main.Play();
            base.enabled = false;
        }
        else
        {
            this.main.clip = this.main_stage01_intro;
            this.main.Play();
        }
    }

    public virtual void Update()
    {
        // Runs only while enabled; the first frame the source is idle counts as the intro having
        // ended.
        if (!this.main.isPlaying)
        {
            if ((this.main.clip == this.main_stage01_intro))
                this.main.clip = this.main_stage01_loop;

            this.main.loop = true;
            this.main.Play();
            base.enabled = false;
        }
    }

    public virtual void BGM_enabled1(bool boo)
    {
        // Re-enabling while main is idle makes the next Update restart it with looping on.
        base.enabled = boo;
    }

    public virtual void OneShotBgm(AudioClip bgm)
    {
        base.audio.PlayOneShot(bgm);
    }

    public virtual IEnumerator EnterBgmKan()
    {
        yield return new WaitForSeconds(0.1f);
        base.audio.PlayOneShot(this.EnterBgm);
    }

    public virtual void BgmStopKan()
    {
        this.main.Stop();
        // Update would take the stopped intro for its end and start the loop.
        base.enabled = false;
    }

    public virtual void bgm_on1()
    {
        this.main.Pause();
    }

    public virtual void bgm_off1()
    {
        this.main.Play();
    }

    public virtual void Pdead_bgm()
    {
        base.audio.PlayOneShot(this.player_dead);
    }

    public virtual void playerGardKan()
    {
        base.audio.PlayOneShot(this.playerGard);
    }

    public virtual void EnemyDeadKan()
    {
        base.audio.PlayOneShot(this.enemy_dead);
    }

    public virtual void jankenponKan()
    {
        base.audio.PlayOneShot(this.jankenpon);
    }

    public virtual void GameEndBgmKan()
    {
        base.audio.PlayOneShot(this.GameEndBgm);
    }

    public virtual void Main()
    {
        // main is assigned only here, and Start, Update and the pause, play and stop methods read
        // it, so this has to run before them.
        this.main = (AudioSource) base.GetComponent(typeof(AudioSource));
    }
}

/*
 * Drives a boss that hops toward the player and sometimes dashes, using a fixed 0.02-second step
 * inside Update. AttackBoo is the shared state: 3 is the opening pause, 0 is hopping, 1 is winding
 * up and 2 is dashing. Each landed hop starts AttackAction, which may move the boss through 1 to
 * 2, and a "dead_coli" trigger during a dash runs DirChange to turn it around. MoveSkin, from -1
 * to 1, sets both the horizontal direction and the speed factor, and the body turns 180 degrees
 * whenever its sign flips.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class Boss5 : MonoBehaviour {
	public Animator animator;
	/// <summary>
	/// Amount MoveSkin moves toward the player's side on each grounded step.
	/// </summary>
	public float M_skin;
	public float forwardSpeed = 4;
	public float backwardSpeed = 4;
	public float jumpSpeed = 16.0f;
	public float jump_gravity;
	public float jumo_interval = 1.0f;
	private float time_interval;
	public float inAirMultiplier;
	public tenmetu tenmetu;
	public GameObject St_BossFlag;
	private Vector3 AttackSpeed;
	private float LeftSpeed;
	private float RightSpeed;
	private Vector3 play_posi;
	private float MoveSkin;
	private bool move_stop;
	private float defaultZ;
	private CharacterController character;
	private Vector3 velocity;
	private int r_int = 180;
	private int r_boo = 3;
	private bool r_interval;
	private float AttackBoo;
	private int rotate_int;
		
	private Vector3 movement = Vector3.zero;
	
	private Vector3 rvec;

	private float time_update = 0.02f;

	/// <summary>
	/// State 3 blocks both hopping and player tracking for the first 7 seconds.
	/// </summary>
	IEnumerator Start () {
		defaultZ = this.transform.position.z;
		character = (CharacterController)GetComponent (typeof(CharacterController));
		LeftSpeed = forwardSpeed;
		RightSpeed = backwardSpeed;
		MoveSkin = -1;
		AttackBoo = 3;
		yield return new WaitForSeconds(7.0f);
		AttackBoo = 0;
	}
	void Update () {
		time_update +=  Time.deltaTime;
		// Runs one 0.02-second step once enough frame time has built up, so movement does not
		// depend on frame rate.
		if(time_update >= 0.02f)
		{
			time_update -=  0.02f;

			this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, defaultZ);
			
			movement = Vector3.zero;
			
			if (move_stop == true){
				if (Mathf.Abs(MoveSkin) > 0.1f){
					if (MoveSkin < 0){
						MoveSkin +=  M_skin;
					}
					else if (MoveSkin > 0){
						MoveSkin -=  M_skin;
					}
				}
				else MoveSkin = 0;
			}	
			
            if (MoveSkin >= 0){
				movement = Vector3.right * forwardSpeed * MoveSkin;
			}
            else movement = Vector3.right * backwardSpeed * MoveSkin;
			
			//Gravity
			if  (character.isGrounded)  {
				// Counts grounded time until the next hop. It is not reset in states 1 and 2, so a
				// dash begins on the first grounded step after state 2 starts.
				time_interval +=  0.02f;
				
				if  (time_interval >= jumo_interval) {
					if (AttackBoo == 0){
					time_interval = 0;
					
					velocity = character.velocity;
					
						velocity.y = jumpSpeed;
					// Uses the stored speed so the hop moves sideways even though the speeds were
					// set to zero while waiting.
					movement = Vector3.right * LeftSpeed * MoveSkin;
					forwardSpeed = LeftSpeed;
					backwardSpeed = RightSpeed;
					animator.SetBool("jump", true);
					
					StartCoroutine(AttackAction());							
					}
					else if (AttackBoo == 2){
						movement = AttackSpeed * 10;
					}
				}
				else{
					animator.SetBool("jump", false);//アニメーション止める
					// Between hops the boss stands still, and the speeds are restored at the next
					// jump.
					forwardSpeed = 0;
					backwardSpeed = 0;
					movement.x = 0;
					}
				
				if (AttackBoo <= 1){
					play_posi = (St._player.transform.position - this.transform.position).normalized;
	
					if  (play_posi.x < 0) {
						// MoveSkin is clamped only once it is already past -1. With M_skin 0.3,
						// -0.9 becomes -1.2 on one step and is set back to -1 on the next.
						if (MoveSkin <= -1) MoveSkin = -1;
						else MoveSkin -=  M_skin;
					}

                    if  (play_posi.x >= 0) {
                        if (MoveSkin >= 1) MoveSkin = 1;
                        else MoveSkin +=  M_skin;
                    }
				}
				}
			else  {  
				// Gravity is added only while airborne, and jump_gravity scales how fast the hop
				// falls.
				velocity.y +=  Physics.gravity.y * 0.02f * jump_gravity;
			}
			
			
			movement.y +=  velocity.y;
			
			// Converts per-second speed into a displacement for one 0.02-second step.
			movement *= 0.02f;
			
			character.Move(movement);
			
			if (character.isGrounded) 
				{
				// Clears the hop speed after landing so the vertical motion does not carry into
				// the next step.
				velocity = Vector3.zero;
				}
			
			//回転軸を決める
			
			if  (r_interval == false) {
				if  (MoveSkin > 0) {	if  (r_boo != 3) {r_boo = 3; r_int = 0;}}
				else if  (MoveSkin < 0) {	if  (r_boo != 1) {r_boo = 1; r_int = 0;}}
			}
			
			switch  (r_boo) {
			case  1:	if  (r_int < 180){
				r_interval = true; 
				// Turns 9 degrees per step, so 20 steps complete 180 degrees and leave r_int at
				// 180.
				this.transform.Rotate(0, +9, 0);
				r_int +=  9;
				}
				else if  (r_int >= 180) r_interval = false;
				break;
				
			case  3:	if  (r_int < 180){
				r_interval = true; 
				transform.Rotate(0, -9, 0);
				r_int +=  9;
				}
				else if  (r_int >= 180) r_interval = false;
				break;
			}
		}
	}
	
	/// <summary>
	/// Used only at the end of a dash. It clears the dash speed, ends the attack animation after
	/// 0.5 s, and after another 1.5 s reverses direction and returns to hopping.
	/// </summary>
	IEnumerator DirChange() {
		if (AttackBoo == 2){
			AttackSpeed = new Vector3(0,0,0);
			yield return new WaitForSeconds(0.5f);
			animator.SetBool("attack", false);
			yield return new WaitForSeconds(1.5f);
			
			MoveSkin *= -1;
			
			AttackBoo = 0;
			}
			
		else MoveSkin *= -1;
	}
	
	
	IEnumerator AttackAction() {
		// Random.Range with integers returns 0 or 1, so the boss dashes on about half of its hops.
		if (UnityEngine.Random.Range (0, 2) >= 1){
			AttackBoo = 0;
		}
		else {
			AttackBoo = 1;
			yield return new WaitForSeconds(2.5f);
			animator.SetBool("attack", true);
			yield return new WaitForSeconds(1.5f);
			// Fixes the dash direction from MoveSkin at this moment, and Update multiplies it by
			// 10 during the dash.
			AttackSpeed = Vector3.right * LeftSpeed * MoveSkin;
    		AttackBoo = 2;
		}
	}

    public void enemy_dead() {
        St_BossFlag.SendMessage("BossHitKan", transform.gameObject, SendMessageOptions.DontRequireReceiver);
    }
	void OnTriggerEnter (Collider other){
        if (other.gameObject.name == "dead_coli" && AttackBoo == 2)
        {
			StartCoroutine(DirChange());
		}
        if (other.gameObject.name == "BossDead")
        {
            enemy_dead();
        }
	}

    public void visible_off() {
        off();
    }
	
	public void off () {
        transform.parent.gameObject.SendMessage("enemy_off", SendMessageOptions.DontRequireReceiver);
	}
}

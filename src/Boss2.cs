/*
 * Drives the boss back and forth along x between two marker points, one fixed 0.02-second step at
 * a time. Start captures the marker positions. Update picks the goal from r_boo, ramps MoveSkin
 * toward -1 or 1 by M_skin per step and moves by it. It then flips r_boo once MoveSkin changes
 * sign. Animation events switch the collider, and animationComp clears MoveStop.
 */
using UnityEngine;



[System.Serializable]
public class Boss2 : MonoBehaviour
{
  public float hit_interval = 2f;
  public float M_skin;
  public float forwardSpeed = 4;
  public float backwardSpeed = 4;
  public GameObject pingleft;
  public GameObject pingright;
  public GameObject St_BossFlag;
  public tenmetu tenmetu;

  Vector3 _pingleft;
  Vector3 _pingright;
  Vector3 _ping_goal;

  Vector3 rvec;
  Vector3 play_posi;

  float MoveSkin;
  bool move_stop;
  float defaultZ;
  Vector3 velocity;
  int r_int = 180;
  int r_boo = 3;
  bool r_interval;
  int rotate_int;
  Vector3 movement = Vector3.zero;
  bool MoveStop;

  // Use this for initialization
  public virtual void Start()
  {
    // Positions are copied before the markers are destroyed, so the goals outlive them.
    _pingleft = pingleft.transform.position;
    _pingright = pingright.transform.position;

    Destroy(pingleft);
    Destroy(pingright);

    defaultZ = transform.position.z;
  }

  float time_update = 0.02f;
  // Update is called once per frame
  public virtual void Update()
  {
    // Runs at most one step per frame and carries the remainder: with deltaTime 0.05, 0.07 drops
    // to 0.05, so the next frame steps again. Starting at 0.02 makes the first frame step.
    time_update += Time.deltaTime;
    if (time_update < 0.02f)
      return;
    else
      time_update -= 0.02f;


    if (r_boo == 1)
      _ping_goal = _pingleft;
    else if (r_boo == 3)
      _ping_goal = _pingright;

    Vector3 myPos = transform.position;
    myPos.z = defaultZ;
    transform.position = myPos;

    Vector3 dir = Vector3.zero;


    play_posi = (_ping_goal - transform.position).normalized;

    if (play_posi.x < 0)
    {
      // MoveSkin can overshoot by one M_skin before it is clamped: with M_skin 0.1, 0.95 becomes
      // 1.05, then 1 on the next step.
      if (MoveSkin > -1)
        MoveSkin -= M_skin;
      else
        MoveSkin = -1;
    }
    else
    {
      if (MoveSkin < 1)
        MoveSkin += M_skin;
      else
        MoveSkin = 1;
    }
    if (move_stop == true)
    {
      if (Mathf.Abs(MoveSkin) > 0.1f)
      {
        if (MoveSkin < 0)
          MoveSkin += M_skin;
        else if (MoveSkin > 0)
          MoveSkin -= M_skin;
      }
      else
        MoveSkin = 0;
    }

    // Example: MoveSkin -0.5 and backwardSpeed 4 give -2 per second, which is -0.04 per step after
    // the 0.02 scaling.
    if (MoveSkin < 0)
      dir = Vector3.right * backwardSpeed * MoveSkin;
    else
      dir = Vector3.right * forwardSpeed * MoveSkin;

    dir.y += velocity.y;

    // Scaled by the 0.02 second step the body runs on.
    dir *= 0.02f;
    
    // While MoveStop is set, horizontal motion is dropped and the boss instead rises 0.02 per step
    // until y passes 4.
    if (!MoveStop)
      transform.position += dir;
    else if (transform.position.y <= 4)
    {
      Vector3 myposi = transform.position;
      myposi.y = transform.position.y + 0.02f;
      transform.position = myposi;
    }


    if (r_interval == false)
    {
      // Flipping r_boo on a sign change retargets the other marker, so the boss overshoots each
      // marker, turns and heads back.
      if (MoveSkin > 0)
      {
        if (r_boo != 3)
        {
          r_boo = 3;
          r_int = 0;
        }
      }
      else if (MoveSkin < 0)
      {
        if (r_boo != 1)
        {
          r_boo = 1;
          r_int = 0;
        }
      }
    }
  }

  public virtual void enemy_dead()
  {
    // Reports the hit with this object as the argument; the flag object must have a BossHitKan
    // receiver.
    St_BossFlag.SendMessage("BossHitKan", gameObject.transform.gameObject, SendMessageOptions.RequireReceiver);
    tenmetu.onenabled();
  }


  public virtual void animationComp()
  {
    r_boo = 1;
    MoveStop = false;
    collider.enabled = true;
  }

  public virtual void animationFalse()
  {
    collider.enabled = false;
  }

  public virtual void visible_off()
  {
    off();
  }

  public virtual void off()
  {
    // Needs a parent object that has an enemy_off receiver.
    gameObject.transform.parent.SendMessage("enemy_off", SendMessageOptions.RequireReceiver);
  }


  public virtual void Main()
  {}
}

/*
 * Moves a hopping enemy sideways with a CharacterController on a fixed 0.02-second step, heading
 * set by the sign of MoveSkin, which starts at -1. While grounded it waits jumo_interval with its
 * speeds zeroed, then jumps using the speeds saved in Start. DirChange reverses it. A player
 * attack collider that enters its trigger is carried along as a child until it leaves.
 */
using UnityEngine;



[System.Serializable]
public class BoundBall : MonoBehaviour
{
  public Animator animator;
  public float M_skin;
  public float forwardSpeed = 4;
  public float backwardSpeed = 4;
  public float jumpSpeed = 16;
  public float jump_gravity;
  public float jumo_interval = 1;
  public GameObject rotat;

  float time_interval;
  float LeftSpeed;
  float RightSpeed;
  Vector3 play_posi;
  float MoveSkin;
  bool move_stop;
  float defaultZ;
  CharacterController character;
  Vector3 velocity;
  int r_int = 180;
  int r_boo = 3;
  bool r_interval;
  int rotate_int;
  Vector3 movement = Vector3.zero;
  Vector3 rvec;
  bool playerColiBoo;

  // Use this for initialization
  public virtual void Start()
  {
    defaultZ = transform.position.z;
    character = (CharacterController)GetComponent(typeof(CharacterController));
    // The speeds are saved because Update zeroes forwardSpeed and backwardSpeed while waiting on
    // the ground.
    LeftSpeed = forwardSpeed;
    RightSpeed = backwardSpeed;
    MoveSkin = -1;
  }

  float time_update = 0.02f;

  // Update is called once per frame
  public virtual void Update()
  {
    time_update += Time.deltaTime;
    if (time_update < 0.02f)
      return;
    else
      time_update -= 0.02f;



    Vector3 myPos = transform.position;
    myPos.z = defaultZ;
    transform.position = myPos;


    Vector3 dir = Vector3.zero;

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

    if (MoveSkin < 0)
      dir = Vector3.right * backwardSpeed * MoveSkin;
    else
      dir = Vector3.right * forwardSpeed * MoveSkin;



    if (character.isGrounded)
    {


      // Counts grounded steps: with jumo_interval 1, the jump comes after about 50 steps of 0.02.
      time_interval += 0.02f;
      if (time_interval >= jumo_interval)
      {
        time_interval = 0;
        velocity = character.velocity;
        velocity.y = jumpSpeed;

        // Horizontal speed comes from MoveSkin and the stored forward speed, as forwardSpeed is
        // still zero from the wait.
        dir = Vector3.right * LeftSpeed * MoveSkin;
        forwardSpeed = LeftSpeed;
        backwardSpeed = RightSpeed;
      }
      else
      {
        forwardSpeed = 0;
        backwardSpeed = 0;
        dir.x = 0;
      }

    }
    else
      velocity.y += Physics.gravity.y * 0.02f * jump_gravity;

    dir.y += velocity.y;

    dir *= 0.02f;
    // Spins 2 × MoveSkin degrees per step about y, so the spin direction follows the heading.
    if (rotat)
      rotat.transform.Rotate(0, 2 * MoveSkin, 0);
    transform.position += dir;
    character.Move(dir);

    // Clearing velocity on landing stops fall speed from carrying into the next jump.
    if (character.isGrounded)
      velocity = Vector3.zero;


    if (r_interval == false)
    {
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

  public virtual void OnTriggerEnter(Collider other)
  {
    if (other.gameObject.name == "attack_coli")
    {
      playerColiBoo = true;
      // Moves the attack collider's great-grandparent under this ball so it rides along. The
      // collider needs three levels of parents.
      other.gameObject.transform.parent.parent.parent = transform;
    }
  }


  public virtual void OnTriggerExit(Collider other)
  {
    if (other.gameObject.name == "attack_coli")
    {
      playerColiBoo = false;
      // Returns it to the named scene object, which must exist for Find to succeed.
      other.gameObject.transform.parent.parent.parent = GameObject.Find("2D Side Scroller/2D Side Scroller").transform;
    }
  }


  public virtual void DirChange()
  {
    // Negating keeps the magnitude: -1 becomes 1.
    MoveSkin *= -1;
  }


  public virtual void visible_off()
  {
    // Deactivates this object and all its children.
    gameObject.SetActiveRecursively(false);
  }


  public virtual void Main()
  {}
}

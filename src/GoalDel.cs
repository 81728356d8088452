/*
 * Moves this object toward a goal marker's position by sokudo units per fixed 0.02-second step,
 * and deactivates it once within 0.5 units.
 */
using UnityEngine;



[System.Serializable]
public class GoalDel : MonoBehaviour
{
  public GameObject Goal;
  public float sokudo = 0.1f;

  Vector3 GoalPosi;
  Vector3 dir;

  // Use this for initialization
  public virtual void Start()
  {
    // The position is kept before the marker is destroyed.
    GoalPosi = Goal.transform.position;
    Destroy(Goal);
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

      dir = (GoalPosi - transform.position).normalized;
      transform.position += dir *sokudo;

      // Example: 3 units away at 0.1 per step, it deactivates after 26 steps.
      if (Vector3.Distance(GoalPosi, transform.position) < 0.5f)
        gameObject.SetActiveRecursively(false);
  }


  public virtual void Main()
  {}
}

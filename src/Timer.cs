/*
 * Sets the shared static iterate flag on frames where game time passes executeTime, then advances
 * executeTime by period, which Start sets to 0.2 s.
 */
using System;

[Serializable]
public class Timer : UnityEngine.MonoBehaviour
{
  public float executeTime;
  public float period;
  [NonSerialized]
  public static bool iterate;
  
  public virtual void Start()
  {
    period = 0.2f;
  }
  
  public virtual void Update()
  {
    if (UnityEngine.Time.time > executeTime) {
      Timer.iterate = true;
      executeTime = executeTime + period;
    } else {
      Timer.iterate = false;
    }
  }
}

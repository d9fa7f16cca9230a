using System;

/// <summary>
/// The gear button. A click toggles gearDown, which the aircraft read every frame in touch mode.
/// </summary>
[Serializable]
public class GearSwitch : UnityEngine.MonoBehaviour
{
  public static bool gearDown;
  
  public virtual void Start()
  {
    // The aircraft start with their gear up.
    gearDown = false;
  }
  
  public virtual void OnMouseDown()
  {
    gearDown = !gearDown;
  }
}

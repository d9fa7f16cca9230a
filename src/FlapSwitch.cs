using System;

/// <summary>
/// The flap button. A click toggles flapDown, which the aircraft read every frame in touch mode.
/// </summary>
[Serializable]
public class FlapSwitch : UnityEngine.MonoBehaviour
{
  public static bool flapDown;
  
  public virtual void Start()
  {
    // The aircraft start with their flaps down.
    flapDown = true;
  }
  
  public virtual void OnMouseDown()
  {
    flapDown = !flapDown;
  }
}

using System;

/// <summary>
/// The pause button. A click toggles paused, which the aircraft read every frame to stop time,
/// mute their sound and hold their surfaces.
/// </summary>
[Serializable]
public class ButtonPause : UnityEngine.MonoBehaviour
{
  public static bool paused;
  
  public virtual void Start()
  {
    paused = false;
  }
  
  public virtual void OnMouseDown()
  {
    paused = !paused;
  }
}

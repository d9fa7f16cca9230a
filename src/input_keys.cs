using System;

/// <summary>
/// Keyboard control. The arrows give the left stick and A, D, S, W the right stick, -100 or 100
/// while a key is held; F and G toggle the flaps and the gear.
/// </summary>
[Serializable]
public class input_keys : UnityEngine.MonoBehaviour
{
  public static float keyLeftX;
  public static float keyLeftY;
  public static float keyRightX;
  public static float keyRightY;
  public static bool flapDown;
  public static bool gearDown;
  
  public virtual void Start()
  {
    // As the switches start: flaps down, gear up.
    flapDown = true;
    gearDown = false;
  }
  
  public virtual void Update()
  {
    keyLeftX = Axis(UnityEngine.KeyCode.LeftArrow, UnityEngine.KeyCode.RightArrow);
    keyLeftY = Axis(UnityEngine.KeyCode.DownArrow, UnityEngine.KeyCode.UpArrow);
    keyRightX = Axis(UnityEngine.KeyCode.A, UnityEngine.KeyCode.D);
    keyRightY = Axis(UnityEngine.KeyCode.S, UnityEngine.KeyCode.W);
    if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.F)) {
      flapDown = !flapDown;
    }
    if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.G)) {
      gearDown = !gearDown;
    }
  }
  
  // -100 while the first key is held, 100 while the second is, 0 while neither or both are.
  private static float Axis(UnityEngine.KeyCode minus, UnityEngine.KeyCode plus)
  {
    float value = 0;
    if (UnityEngine.Input.GetKey(minus)) {
      value -= 100;
    }
    if (UnityEngine.Input.GetKey(plus)) {
      value += 100;
    }
    return value;
  }
}

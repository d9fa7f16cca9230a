using System;

/// <summary>
/// The left touch stick, on its GUITexture. The value is how far the finger has been dragged from
/// where it touched down, in screen pixels, X to the right and Y up, each held to -100..100.
/// </summary>
[Serializable]
public class DragControlLeft : UnityEngine.MonoBehaviour
{
  public static float controlLeftX;
  public static float controlLeftY;
  public UnityEngine.Vector3 touchStart;
  
  public virtual void Start()
  {
    OnMouseUp();
  }
  
  public virtual void OnMouseDown()
  {
    touchStart = UnityEngine.Input.mousePosition;
  }
  
  public virtual void OnMouseDrag()
  {
    controlLeftX = UnityEngine.Mathf.Clamp(UnityEngine.Input.mousePosition.x - touchStart.x, -100, 100);
    controlLeftY = UnityEngine.Mathf.Clamp(UnityEngine.Input.mousePosition.y - touchStart.y, -100, 100);
  }
  
  public virtual void OnMouseUp()
  {
    // The stick is centred at start and when the finger lets go.
    controlLeftX = 0;
    controlLeftY = 0;
  }
}

/*
 * Draws a GUITexture button that shows normalTex or hoverTex depending on the mouseOver flag, and
 * loads scene index 5 as soon as it is pressed. Update recomputes the size and inset every frame,
 * so the layout in Start uses only the serialized sizes.
 */
using System;

[Serializable]
public class SettingsButton : UnityEngine.MonoBehaviour
{
  public UnityEngine.Texture2D normalTex;
  public UnityEngine.Texture2D hoverTex;
  public float buttonWidth;
  public float buttonHeight;
  public float buttonX;
  public float buttonY;
  public bool mouseOver;
  
  public virtual void OnMouseEnter()
  {
  }
  
  public virtual void OnMouseDown()
  {
    mouseOver = true;
    UnityEngine.Application.LoadLevel(5);
  }
  
  public virtual void OnMouseUp()
  {
    mouseOver = false;
  }
  
  public virtual void Start()
  {
    guiTexture.texture = normalTex;
    guiTexture.pixelInset = new UnityEngine.Rect(buttonWidth * -1.6f, -buttonHeight * 4, buttonWidth, buttonHeight);
  }
  
  public virtual void Update()
  {
    // Integer division happens before the float conversion. A 1920x1080 screen gives 213 by 120,
    // which puts the inset at x -340.8 and y -480.
    buttonWidth = UnityEngine.Screen.width / 9;
    buttonHeight = UnityEngine.Screen.height / 9;
    if (!mouseOver) {
      guiTexture.texture = normalTex;
      guiTexture.pixelInset = new UnityEngine.Rect(buttonWidth * -1.6f, -buttonHeight * 4, buttonWidth, buttonHeight);
    } else {
      guiTexture.texture = hoverTex;
      guiTexture.pixelInset = new UnityEngine.Rect(buttonWidth * -1.6f, -buttonHeight * 4, buttonWidth, buttonHeight);
    }
  }
}

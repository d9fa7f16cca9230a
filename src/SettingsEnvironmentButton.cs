/*
 * Loads the scene at build index 7 when the mouse is pressed over this object.
 */
using System;

[Serializable]
public class SettingsEnvironmentButton : UnityEngine.MonoBehaviour
{
  public UnityEngine.Texture2D normalTex;
  public UnityEngine.Texture2D hoverTex;
  
  public virtual void OnMouseDown()
  {
    UnityEngine.Application.LoadLevel(7);
  }
}

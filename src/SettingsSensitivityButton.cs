/*
 * Loads the scene at build index 6 when the mouse is pressed over this object.
 */
using System;

[Serializable]
public class SettingsSensitivityButton : UnityEngine.MonoBehaviour
{
  public UnityEngine.Texture2D normalTex;
  public UnityEngine.Texture2D hoverTex;
  
  public virtual void OnMouseDown()
  {
    UnityEngine.Application.LoadLevel(6);
  }
}

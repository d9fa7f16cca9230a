/*
 * Sets this light's shadows to soft only when the hardware supports shadows.
 */
using System;

[Serializable]
public class Shadows : UnityEngine.MonoBehaviour
{
  public virtual void Start()
  {
    if (UnityEngine.SystemInfo.supportsShadows) {
      light.shadows = UnityEngine.LightShadows.Soft;
    }
  }
}

/*
 * At startup, picks one of three lighting presets from the saved LightNumber preference. Each
 * preset sets the scene skybox together with this light's position, rotation and intensity.
 */
using System;

[Serializable]
public class Skybox : UnityEngine.MonoBehaviour
{
  public int lightNumber;
  public UnityEngine.Material afternoonMat;
  public UnityEngine.Material overcastMat;
  public UnityEngine.Material stormyMat;
  
  public virtual void Start()
  {
    lightNumber = UnityEngine.PlayerPrefs.GetInt("LightNumber");
    // GetInt returns 0 when the key was never saved, so a missing preference falls back to preset
    // 1. Values above 3 change nothing.
    if (lightNumber == 0) {
      lightNumber = 1;
    }
    if (lightNumber == 1) {
      UnityEngine.RenderSettings.skybox = afternoonMat;
      transform.position = new UnityEngine.Vector3(61, 10, -824);
      // The rotation is a struct copy, so its Euler angles are set on the local and then assigned
      // back; changing the local alone would not turn the light.
      UnityEngine.Quaternion rotation = transform.rotation;
      rotation.eulerAngles = new UnityEngine.Vector3(20.5f, 216.2f, 328.13f);
      transform.rotation = rotation;
      light.intensity = 0.8f;
    }
    if (lightNumber == 2) {
      UnityEngine.RenderSettings.skybox = overcastMat;
      transform.position = new UnityEngine.Vector3(61, 10, -824);
      UnityEngine.Quaternion rotation = transform.rotation;
      rotation.eulerAngles = new UnityEngine.Vector3(55.37f, 289.0483f, 287.0984f);
      transform.rotation = rotation;
      light.intensity = 0.7f;
    }
    if (lightNumber == 3) {
      UnityEngine.RenderSettings.skybox = stormyMat;
      transform.position = new UnityEngine.Vector3(61, 10, -824);
      UnityEngine.Quaternion rotation = transform.rotation;
      rotation.eulerAngles = new UnityEngine.Vector3(66.06f, 180, 180);
      transform.rotation = rotation;
      light.intensity = 0.5f;
    }
  }
}

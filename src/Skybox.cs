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
    UnityEngine.Vector3 euler;
    UnityEngine.Quaternion rotation;
    UnityEngine.Vector3 euler2;
    UnityEngine.Quaternion rotation2;
    UnityEngine.Vector3 euler3;
    UnityEngine.Quaternion rotation3;
    // GetInt returns 0 for a missing key, so 0 is treated as the first choice, afternoon.
    lightNumber = UnityEngine.PlayerPrefs.GetInt("LightNumber");
    if (lightNumber == 0) {
      lightNumber = 1;
    }
    // Only values 1 to 3 change anything. Any other saved number leaves the skybox, transform and
    // light as set in the scene.
    if (lightNumber == 1) {
      UnityEngine.RenderSettings.skybox = afternoonMat;
      ((UnityEngine.Component) this).transform.position = new UnityEngine.Vector3((float) 61, (float) 10, (float) -824);
      euler = new UnityEngine.Vector3((float)20.5, (float)216.2, (float)328.13);
      rotation = ((UnityEngine.Component) this).transform.rotation;
      // eulerAngles is set on a copy of the rotation, which is then written back.
      rotation.eulerAngles = euler;
      ((UnityEngine.Component) this).transform.rotation = rotation;
      ((UnityEngine.Component) this).light.intensity = (float)0.8;
    }
    if (lightNumber == 2) {
      UnityEngine.RenderSettings.skybox = overcastMat;
      ((UnityEngine.Component) this).transform.position = new UnityEngine.Vector3((float) 61, (float) 10, (float) -824);
      euler2 = new UnityEngine.Vector3((float)55.37, (float)289.0483, (float)287.0984);
      rotation2 = ((UnityEngine.Component) this).transform.rotation;
      rotation2.eulerAngles = euler2;
      ((UnityEngine.Component) this).transform.rotation = rotation2;
      ((UnityEngine.Component) this).light.intensity = (float)0.7;
    }
    if (lightNumber == 3) {
      UnityEngine.RenderSettings.skybox = stormyMat;
      ((UnityEngine.Component) this).transform.position = new UnityEngine.Vector3((float) 61, (float) 10, (float) -824);
      euler3 = new UnityEngine.Vector3((float)66.06, (float) 180, (float) 180);
      rotation3 = ((UnityEngine.Component) this).transform.rotation;
      rotation3.eulerAngles = euler3;
      ((UnityEngine.Component) this).transform.rotation = rotation3;
      ((UnityEngine.Component) this).light.intensity = (float)0.5;
    }
  }
  
  public virtual void Main()
  {
  }
}

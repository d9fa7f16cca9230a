using System;

[Serializable]
public class ShadowFollow : UnityEngine.MonoBehaviour
{
  public UnityEngine.GameObject shadowCaster;
  
  public virtual void Update()
  {
    // Only x and z come from the caster, so the shadow keeps its own height. shadowCaster must be
    // assigned, or this throws every frame.
    float casterX = shadowCaster.transform.position.x;
    // Vector3 is a struct, so the changed copy has to be written back to the transform.
    UnityEngine.Vector3 position = ((UnityEngine.Component) this).transform.position;
    position.x = casterX;
    ((UnityEngine.Component) this).transform.position = position;
    float casterZ = shadowCaster.transform.position.z;
    UnityEngine.Vector3 position2 = ((UnityEngine.Component) this).transform.position;
    position2.z = casterZ;
    ((UnityEngine.Component) this).transform.position = position2;
  }
  
  public virtual void Main()
  {
  }
}

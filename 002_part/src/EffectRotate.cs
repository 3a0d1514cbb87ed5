/*
 * Spins this object every frame at a steady, frame-rate independent speed.
 */
using UnityEngine;

public class EffectRotate : MonoBehaviour
{
    Transform trans;
    public Vector3 rotateSpeed;	// 旋转速度

    void Start()
    {
        trans = transform;
    }

    void Update()
    {
        // Degrees per second times frame time, applied in local space.
        trans.Rotate(rotateSpeed * Time.deltaTime);
    }
}

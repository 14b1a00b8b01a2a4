using UnityEngine;

/// <summary>
/// Once started, keeps the camera at its offset from the object tagged "Player".
/// </summary>
public class CameraFollow : MonoBehaviour
{
    Transform target;
    Vector3 offset;

    public void MyStart()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
        offset = transform.position - target.position;
    }

    void LateUpdate()
    {
        if (target != null)
        {
            transform.position = target.position + offset;
        }
    }
}

using UnityEngine;

/// <summary>
/// The sci-fi camera: once started, keeps it at its offset from the object tagged "Player".
/// </summary>
public class Schi_Fi_Cam_Follow : MonoBehaviour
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

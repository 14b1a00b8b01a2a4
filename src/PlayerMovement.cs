using UnityEngine;

/// <summary>
/// Drives the car once MyStart is called: "Vertical" moves it forward, "Horizontal" turns it.
/// </summary>
public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed = 10f;
    public float turnSpeed = 90f;

    bool drivable;

    public void MyStart()
    {
        drivable = true;
    }

    void Update()
    {
        if (!drivable)
        {
            return;
        }
        transform.Rotate(new Vector3(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0));
        transform.position = transform.position + transform.forward * (Input.GetAxis("Vertical") * moveSpeed * Time.deltaTime);
    }
}

using UnityEngine;

/// <summary>
/// The on-screen driving controls, hidden until play starts.
/// </summary>
public class InputManager : MonoBehaviour
{
    public GameObject controls;

    public void MyStart()
    {
        controls.SetActive(true);
    }
}

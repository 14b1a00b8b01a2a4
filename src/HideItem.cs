/*
 * Deactivates the GameObject this component is attached to whenever Hide is called.
 */
using UnityEngine;

public class HideItem : MonoBehaviour
{
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

using UnityEngine;

public class EnemyActions : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it and the Inspector can set it.
    /// </summary>
    public float sightDistance;
}

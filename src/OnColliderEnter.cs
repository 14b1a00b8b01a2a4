using UnityEngine;

/// <summary>
/// The level's collision watcher. EnemyScript clears instance once the last enemy is gone.
/// </summary>
public class OnColliderEnter : MonoBehaviour
{
    public static OnColliderEnter instance;

    void Awake()
    {
        instance = this;
    }
}

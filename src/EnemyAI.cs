using UnityEngine;

/// <summary>
/// An enemy that, once started, drives toward the object tagged "Player".
/// </summary>
public class EnemyAI : MonoBehaviour
{
    public float speed = 5f;

    Transform target;

    public void OnStart()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Update()
    {
        if (target != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
    }
}

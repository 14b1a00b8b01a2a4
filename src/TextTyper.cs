using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on a UI Text and types a message into it one letter at a time.
/// </summary>
public class TextTyper : MonoBehaviour
{
    public float letterDelay = 0.05f;

    Coroutine typing;

    /// <summary>A new message replaces the one being typed.</summary>
    public void StartTexting(string message)
    {
        if (typing != null)
        {
            StopCoroutine(typing);
        }
        typing = StartCoroutine(TypeText(message));
    }

    IEnumerator TypeText(string message)
    {
        Text text = GetComponent<Text>();
        text.text = string.Empty;
        foreach (char letter in message)
        {
            text.text += letter;
            yield return new WaitForSeconds(letterDelay);
        }
    }
}

/*
 * Defines a dialogue asset made of sentences plus a delay value. The trigger starts that dialogue
 * through DialogueManager when an object tagged Player enters.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Dialogue", menuName = "Dialogue")]
public class Dialogue : ScriptableObject
{
    public string[] Sentences;
    public float TimeBetweenSentences = 5f;
}

public class DialogueTrigger : MonoBehaviour
{
    [SerializeField]
    private Dialogue dialogue;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            DialogueManager.Instance.StartDialogue(dialogue);
        }
    }
}

/*
 * Starts the assigned dialogue through DialogueManager as soon as this object starts.
 */
using UnityEngine;

public class AutoDialogueTrigger : MonoBehaviour
{
    [SerializeField]
    private Dialogue dialogue;

    private void Start()
    {
        StartDialogue();
    }

    private void StartDialogue()
    {
        DialogueManager.Instance.StartDialogue(dialogue);
    }
}

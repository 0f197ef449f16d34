/*
 * Shows a Dialogue's sentences one at a time on _text, waiting TimeBetweenSentences after each,
 * then clears the text and raises OnDialogueEnd. Awake makes each new manager the static Instance,
 * replacing any earlier one.
 */
using System;
using System.Collections;
using UnityEngine;
using TMPro;

public class DialogueManager : MonoBehaviour
{
    [SerializeField]
    private TMP_Text _text;

    public static DialogueManager Instance { get; private set; }

    public event Action OnDialogueEnd;

    private void Awake()
    {
        Instance = this;
    }

    public void StartDialogue(Dialogue dialogue)
    {
        StartCoroutine(ShowSentences(dialogue));
    }

    private IEnumerator ShowSentences(Dialogue dialogue)
    {
        foreach (string sentence in dialogue.Sentences)
        {
            _text.text = sentence;
            yield return new WaitForSeconds(dialogue.TimeBetweenSentences);
        }
        _text.text = "";
        OnDialogueEnd?.Invoke();
    }
}

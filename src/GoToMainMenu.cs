/*
 * Returns to scene 0 through SceneChanger when DialogueManager reports that a dialogue ended.
 */
using UnityEngine;

public class GoToMainMenu : MonoBehaviour
{
    private void Start()
    {
        DialogueManager.Instance.OnDialogueEnd += ReturnToMenu;
    }

    public void ReturnToMenu()
    {
        SceneChanger.Instance.ChangeScene(0, true);
    }
}

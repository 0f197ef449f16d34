/*
 * Shows each text entry for amountPerFrame seconds in turn, then loads scene 0 and destroys the ui
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class EndSubtitles : MonoBehaviour
{
    [SerializeField]
    private GameObject ui;
    [SerializeField]
    private TMP_Text tmp;
    [SerializeField]
    private float amountPerFrame = 2f;
    [SerializeField]
    private string[] text;
    private float currTime;
    void Start()
    {
        tmp = GetComponent<TMP_Text>();
        currTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (currTime >= text.Length * amountPerFrame)
        {
            SceneManager.LoadScene(0);
            Destroy(ui);
            return;
        }

        // With amountPerFrame 2 and time 4.5, 4.5 / 2 = 2.25 floors to index 2. The check above
        // stops at length times 2, so the index stays in range.
        tmp.text = text[(int)Mathf.Floor(currTime / amountPerFrame)];
        currTime += Time.deltaTime;
    }
}

/*
 * Keeps a running kill total and shows it as the label plus the count in an assigned TextMeshPro
 * field each time it changes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class immegrentkillcount : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI tmpText;  // assign via Inspector
    [SerializeField] private int killCount = 0;

    private const string label = "immegrants killed: ";

    void Start()
    {
        // Shows the starting count before any kill.
        UpdateText();
    }

    public void AddKill()
    {
        killCount++;
        UpdateText();
    }

    private void UpdateText()
    {
        string fullText = label + killCount.ToString();

        // Without a text field the count is only logged.
        if (tmpText != null)
        {
            tmpText.text = fullText;
        }
        else
        {
            Debug.Log(fullText);
        }
    }
}

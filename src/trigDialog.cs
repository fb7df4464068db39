using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Steps through dialog lines, and wraps back to line 0 after the last one.
/// </summary>
public class trigDialog : MonoBehaviour {
    public bool Triggered;

    public GameObject scrDialog;
    public Text DialogText;
    public string MyLine;
    public List<string> arLine;

    public int Counter;

    public void OnDialogContinue()
    {
        Counter++;
        // Counter is reset so the next time the dialog opens it begins again from the first line.
        if (Counter >= arLine.Count)
        {
            Counter = 0;
            scrDialog.SetActive(false);
        }
        else
        {
            DialogText.text = arLine[Counter];
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
    }
}

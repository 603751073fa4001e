/*
 * Error popup that shows a log title, condition and stack trace, with an optional panel that puts
 * both into an input field for copying. The queue overload shows a paged view: each call takes up
 * to 50 entries off the caller's queue and shows them as one block. Next shows the following page
 * from the same queue.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class ErrorAlertCheater : MonoBehaviour
{
	public Text LbTitle;
	public Text LbCondition;
	public Text LbStacktrace;
	public Toggle TogCopyText;
	public GameObject PanelCopy;
	public InputField CopyText;
    public GameObject NextButton;

    private string _condition;
    private string _stackTrace;
    private Queue<string> _textQueue = null;

	public void ShowLog(string condition, string stackTrace, LogType type)
	{
		if (this.gameObject == null)
			return;

        _condition = condition;
        _stackTrace = stackTrace;
        Utilities.SetActive(gameObject, true);
		// The copy toggle is reset for every log shown.
		TogCopyText.isOn = false;
		Utilities.SetText(LbTitle, type.ToString());
		Utilities.SetText(LbCondition, condition);
        Utilities.SetText(LbStacktrace, stackTrace);
    }

	public void HideLog()
	{
		if (this.gameObject == null)
			return;

		Utilities.SetActive(gameObject, false);
	}

	public void OnChangeToggleCopy()
	{
		Utilities.SetActive(PanelCopy, TogCopyText.isOn);

		if (TogCopyText.isOn)
		{
			// Condition and stack trace are joined with one newline. For a queued page the
			// condition is empty, so the copy text starts with a blank line.
			string txt = string.Format ("{0}\n{1}", _condition, _stackTrace);
			CopyText.text = txt;
		}
	}

    public void Next()
    {
        this.ShowLog(_textQueue);
    }

    public void ShowLog(Queue<string> textQueue)
    {
        _textQueue = textQueue;

        Stack<string> stack = new Stack<string>();

        // Dequeues at most 50 entries. For example, 120 entries give pages of 50, 50 and 20, and
        // the queue passed in is emptied in the process.
        for (int i = 0; i < 50; i++)
        {
            if (_textQueue.Count > 0)
            {
                stack.Push(_textQueue.Dequeue());
            }
        }

        StringBuilder textStackTrace = new StringBuilder();

        // Popping the stack reverses the page, so within each page the last dequeued entry is
        // listed first.
        while (stack.Count > 0)
        {
            string line = stack.Pop();
            textStackTrace.AppendLine(line);
        }

        // Next stays visible only while entries remain in the queue.
        NextButton.SetActive(_textQueue.Count > 0);

        this.ShowLog(string.Empty, textStackTrace.ToString(), LogType.Log);
    }
}

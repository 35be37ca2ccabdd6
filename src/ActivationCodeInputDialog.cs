/*
 * Dialog that reads an activation code from a text input and, on submit, sends it through
 * HttpBusiness after setting up log info. Open subscribes the submit handler and Close removes it,
 * so the two calls must be paired.
 */
using System.Security.Cryptography;
using UnityEngine;

public class ActivationCodeInputDialog : Dialog
{
    public UIInput codeInput;
    public UILabel codeLabel;
    public UIDialogButton submitButton;
    public UILabel feedbackLabel;

    public override void Open()
    {
		feedbackLabel.text = "";
        submitButton.OnClickEvent += _OnClickSubmit;
    }

    public override void Close()
    {
        submitButton.OnClickEvent -= _OnClickSubmit;
    }

    private void OnCodeChange()
    {
        codeLabel.text = codeInput.value;
    }
	/// <summary>
	/// Formats a code as up to four dash-joined groups of four characters and drops anything past
	/// 16 characters. For example, 'ABCDEFGHIJ' gives 'ABCD-EFGH-IJ'. An 8-character code gives
	/// 'ABCD-EFGH' with no trailing dash, because the loop stops at the first empty group.
	/// </summary>
	private string OptimizeActivationCode(string sOriginal)
	{
		if (sOriginal.Length == 0)
			return "";
		string sNew = sOriginal;
		if (sNew.Length > 16)
			sNew = sNew.Substring(0, 16);

		string[] sTemp = new string[4] {"", "", "", ""};
		int nActiveLength = 4;
		for (int i = 0; i < 4; i++)
		{
			if (sNew.Length > i * 4)
			{
				if (sNew.Length >= (i + 1) * 4)
					sTemp[i] = sNew.Substring(i * 4, 4);
				else
					sTemp[i] = sNew.Substring(i * 4, sNew.Length - (i * 4));
			}
			else
			{
				nActiveLength = i;
				break;
			}
		}

		string sActiveTemp = "";
		for (int i = 0; i < nActiveLength; i++)
		{
			if (i > 0)
				sActiveTemp += "-";
			sActiveTemp += sTemp[i];
		}
		return sActiveTemp;
	}

    private void _OnClickSubmit()
    {
		// An empty input sends nothing.
		if(string.IsNullOrEmpty(codeInput.value))
			return;

        Debug.Log("codeInput.value : " + codeInput.value);
        codeLabel.text = codeInput.value;
        Singleton<LogUtil>.Instance.InitLogInfo();

        WWW www = Singleton<HttpBusiness>.Instance.SendActivationString(codeLabel.text);

    }
}

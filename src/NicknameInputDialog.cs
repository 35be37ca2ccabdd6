/*
 * Asks for the player's nickname, prefilling the input with the saved NICKNAME when one is stored.
 */
using UnityEngine;

public class NicknameInputDialog : Dialog
{
    public UIInput nickInput;

    public UIDialogButton submitBtn;

    public override void Open()
    {
        submitBtn.OnClickEvent += _OnSubmitClick;

        var nickName = Singleton<VarManager>.Instance.GetVar<string>("NICKNAME");
        if (!string.IsNullOrEmpty(nickName))
        {
            nickInput.value = nickName;
        }
    }

    public override void Close()
    {
        submitBtn.OnClickEvent -= _OnSubmitClick;
    }

    private void _OnSubmitClick()
    {
        // Empty input is ignored, so the dialog stays open and nothing is sent or saved.
        if (string.IsNullOrEmpty(nickInput.value))
        {
            return;
        }

        var nickName = nickInput.value;
        // The nickname is sent to RalmeTor before it is stored locally, and the dialog closes only
        // after both steps.
        RalmeTor.SetSelfInfo(nickName, string.Empty, -1);
        
        Debug.Log("[RalmeTor SetSelfInfo] name : " + nickName);

        Singleton<VarManager>.Instance.SetVar("NICKNAME", nickName);
        Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CLOSED"));
    }
}

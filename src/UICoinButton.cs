/// <summary>
/// Coin-priced dialog button; its parameterless OnClickEvent comes from UIDialogButton.
/// </summary>
public class UICoinButton : UIDialogButton
{
}

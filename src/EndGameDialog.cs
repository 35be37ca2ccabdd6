/*
 * Offers the player, when a game ends, a choice between stopping and paying diamonds to continue.
 * Open pauses the game, darkens the screen to 0.8 alpha, shows the price from NEED_DIAMOND_IN_GAME
 * and the current Diamond balance, and disables the continue button when the balance is short.
 * Close removes the handlers, unpauses and restores the default darkening.
 */
using UnityEngine;

public class EndGameDialog : Dialog
{
    /// <summary>
    /// Energy handed to RewardStage when the player pays to continue.
    /// </summary>
    private const float _FULL_ENERGY = 1500f;
    public UIDialogButton endGameBtn;
    public UIDialogButton continuedBtn;
    public UILabel reminderLabel;
    public UILabel needLabel;
    public UILabel nicknameLabel;

    public override void Open()
    {
        _PauseGame();

        endGameBtn.OnClickEvent += _OnEndGame;
        continuedBtn.OnClickEvent += _OnContinuedGame;
        
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.DARKEN_ALPHA_CHANGED, new Color(0f, 0f, 0f, 0.8f)));

        int curDiamond = Singleton<VarManager>.Instance.GetVar<int>("Diamond");
        int needDiamond = Singleton<VarManager>.Instance.GetVar<int>("NEED_DIAMOND_IN_GAME");
        needLabel.text = "X" + needDiamond;

        reminderLabel.text = "您还剩余" + curDiamond + "个";

        if (curDiamond < needDiamond)
        {
            // Only disabled here; nothing in this class turns the button back on.
            continuedBtn.gameObject.GetComponent<UIButton>().isEnabled = false;
        }

        nicknameLabel.text = Singleton<VarManager>.Instance.GetVar<string>("NICKNAME");
  
    }

    public override void Close()
    {
        endGameBtn.OnClickEvent -= _OnEndGame;
        continuedBtn.OnClickEvent -= _OnContinuedGame;

        _ResumeGame();

        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.DARKEN_ALPHA_CHANGED, Darken.defaultColor));
    }

    private void _OnEndGame()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new GameEvent(GameEvent.GAME_OVER));
        Singleton<StateManager>.Instance.state = "PLACE_ROOF";
        Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CLOSED"));
    }

    private void _OnContinuedGame()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CLOSED"));

        Singleton<RewardStage>.Instance.AddEnergy(_FULL_ENERGY, false);


        Singleton<StateManager>.Instance.state = "TERMINATING";

        // The price is read before it is raised, so each continue costs one diamond more than the
        // last. For example, a price of 2 with 5 diamonds leaves 3 diamonds and a price of 3.
        int thisTimeDiamondCost = Singleton<VarManager>.Instance.GetVar<int>("NEED_DIAMOND_IN_GAME");
        Singleton<VarManager>.Instance.AddToVar<int>("Diamond", thisTimeDiamondCost * -1);
        Singleton<VarManager>.Instance.AddToVar<int>("NEED_DIAMOND_IN_GAME", 1);

        // Logs the spend under "Rebirth" and then posts the log over HTTP.
        Singleton<LogUtil>.Instance.SaveYuanbaoUseInfo("Rebirth", thisTimeDiamondCost);
        Singleton<HttpBusiness>.Instance.PostYuanbaoUseInfo();
    }

    private void _PauseGame()
    {
        Singleton<GameManager>.Instance.paused = true;
    }

    private void _ResumeGame()
    {
        Singleton<GameManager>.Instance.paused = false;
    }
}

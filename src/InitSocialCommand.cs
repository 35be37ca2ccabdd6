/// <summary>
/// Reports FAILED when SettingsManager has social features turned off and SUCCESS otherwise, with
/// no other setup.
/// </summary>
public class InitSocialCommand : AbstractCommand
{
    public InitSocialCommand() : base(null, null)
    {
    }

    public override void Execute()
    {
        if (!SettingsManager.Instance.useSocialFeatures)
        {
            _CommandDone(FAILED, null);
            return;
        }
        _CommandDone(SUCCESS, null);
    }
}

/// <summary>
/// Event type for props usage, carrying "MORE_SCORE_USED" or "ENERGY_POTION_USED" with optional
/// data.
/// </summary>
public class PropsEvent : BaseEvent
{
    public const string MORE_SCORE_USED = "MORE_SCORE_USED";
    public const string ENERGY_POTION_USED = "ENERGY_POTION_USED";

    public PropsEvent(string eventTypeIn, object dataIn = null)
        : base(eventTypeIn, dataIn)
    {
    }
}

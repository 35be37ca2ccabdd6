/// <summary>
/// Callback signature that receives one BaseEvent and returns nothing.
/// </summary>
public delegate void DelegateEventHandler( BaseEvent evt );

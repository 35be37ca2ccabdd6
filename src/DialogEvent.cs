/*
 * Names the dialog event types; DIALOG_CREATED_ACC defers creation until the curtain has closed.
 */
using UnityEngine;

public class DialogEvent : BaseEvent 
{
    public const string DIALOG_CREATED = "DIALOG_CREATED"; 
    public const string DIALOG_CLOSED = "DIALOG_CLOSED";

    public const string DIALOG_CREATED_ACC = "DIALOG_CREATED_AFTER_CURTAIN_CLOSED";

	public DialogEvent(string eventTypeIn, object dataIn=null):base(eventTypeIn, dataIn) 
    { }
}

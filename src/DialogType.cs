/// <summary>
/// Dialog kinds; NONE is 0 and the rest count up from 1.
/// </summary>
enum DialogType
{
	NONE = 0,
	DAILY_TASK,
	PAUSE_TASK,
	RANKING_LIST,
	END_GAME,
    NICKNAME_INPUT,
    ACTIVATION_CODE_INPUT,
}

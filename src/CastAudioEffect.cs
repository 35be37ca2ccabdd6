/// <summary>
/// Plays cast sounds for the spell level unboxed from the event data as an int: 0 plays the level-1
/// spell clip, 1 the level-2 clip, 2 and 3 add a level-1 or level-2 lightning clip, and any other
/// value plays nothing.
/// </summary>
public class CastAudioEffect : Effect
{
	public override void StartEffect(BaseEvent evt)
	{
        int spell = (int)evt.data;

		switch (spell)
		{
            case 0:
                Singleton<AudioManager>.Instance.PlayClip("SFX_CAST_SPELL_LEVEL_1", 0.0f, 1f, 1f);
                break;
            case 1:
                Singleton<AudioManager>.Instance.PlayClip("SFX_CAST_SPELL_LEVEL_2", 0.0f, 1f, 1f);
                break;
            case 2:
                Singleton<AudioManager>.Instance.PlayClip("SFX_CAST_SPELL_LEVEL_2", 0.0f, 1f, 1f);
                Singleton<AudioManager>.Instance.PlayClip("SFX_CAST_LIGHTNING_LEVEL_1", 0.0f, 1f, 1f);
                break;
            case 3:
                Singleton<AudioManager>.Instance.PlayClip("SFX_CAST_SPELL_LEVEL_2", 0.0f, 1f, 1f);
                Singleton<AudioManager>.Instance.PlayClip("SFX_CAST_LIGHTNING_LEVEL_2", 0.0f, 1f, 1f);
                break;
		}
	}
}

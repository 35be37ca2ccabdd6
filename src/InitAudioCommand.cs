/*
 * After the resource pass, binds game, shop, mission, power-up, effect and enemy event types to
 * effects on AudioEffectManager, and calls its Init once every binding is in. Most bindings go
 * through _Clip, which wraps the names in a RandomAudioEffectData of plain AudioEffect; the rest
 * name a specialised effect type. STOP_SCORE_LOOP and POWER_UP_CAST_STARTED are each registered
 * twice, with two different effects.
 */
using System.Reflection;

/// <summary>
/// Registers every audio name of AudioName as the resource "Audio/[name]", then tells the audio
/// effect manager which clips the game's events play.
/// </summary>
public class InitAudioCommand : AbstractCommand
{
	public InitAudioCommand() : base(null, null)
	{
	}

	public override void Execute()
	{
		// GetFields() returns public fields only, and GetValue(null) plus the string cast need
		// each of them to be a static string, so AudioName must hold nothing else public.
		foreach (FieldInfo field in typeof(AudioName).GetFields())
		{
			string audioName = (string) field.GetValue(null);
			// The key is the bare name, the same string that the bindings below pass to their
			// effects.
			Singleton<ResourceManager>.Instance.RegisterResource(audioName, "Audio/" + audioName);
		}

		AudioEffectManager audioEffects = Singleton<AudioEffectManager>.Instance;

		audioEffects.RegisterEffect(GameEvent.START_GAME, _Clip(AudioName.SFX_START_GAME));
		audioEffects.RegisterEffect(GameEvent.BRICK_SPAWNED, _Clip(AudioName.SFX_SPAWN));
		audioEffects.RegisterEffect(GameEvent.ROTATE, _Clip(AudioName.SFX_ROTATE_BRICK));
		audioEffects.RegisterEffect(GameEvent.MOVE_DOWN_STARTED, _Clip(AudioName.SFX_DRAG_BRICK));
		// Same single-name list that _Clip would build, but typed BrickPlacedAudioEffect instead
		// of AudioEffect.
		audioEffects.RegisterEffect(GameEvent.BRICK_PLACED, new RandomAudioEffectData<BrickPlacedAudioEffect>(new string[] {AudioName.SFX_BRICK_PLACED}));
		audioEffects.RegisterEffect(GameEvent.BRICK_DROPPED, _Clip(AudioName.SFX_BRICK_LOSE));
		// Four names here and two for OBSTACLE_HIT below; a single event still plays only one of
		// them.
		audioEffects.RegisterEffect(GameEvent.COIN, _Clip(AudioName.SFX_COIN_1, AudioName.SFX_COIN_2, AudioName.SFX_COIN_3, AudioName.SFX_COIN_4));
		audioEffects.RegisterEffect(GameEvent.CHECKPOINT_SOLIDIFIED, _Clip(AudioName.SFX_SOLIDIFY));
		audioEffects.RegisterEffect(GameEvent.EXTRA_LIFE, _Clip(AudioName.SFX_ADD_LIFE));
		audioEffects.RegisterEffect(GameEvent.OBSTACLE_HIT, _Clip(AudioName.SFX_BIRD_01, AudioName.SFX_BIRD_02));
		audioEffects.RegisterEffect(GameEvent.POWERUP_ACQUIRED, _Clip(AudioName.SFX_PICKUP_SPELL));
		// The drumroll runs from the roof's arrival until it is placed.
		audioEffects.RegisterEffect(GameEvent.ROOF_SPAWNED, new RandomAudioEffectData<RoofAudioEffect>(new string[] {AudioName.SFX_DRUMROLL}));
		audioEffects.RegisterEffect(GameEvent.ROOF_PLACED, _Clip(AudioName.SFX_PLACE_ROOF));
		audioEffects.RegisterEffect(GameEvent.FIREWORKS, _Clip(AudioName.SFX_FIREWORKS));
		audioEffects.RegisterEffect(GameEvent.SWOOSH, _Clip(AudioName.SFX_SWOOSH));
		audioEffects.RegisterEffect(GameEvent.TAP, _Clip(AudioName.SFX_UI_TAP));
		audioEffects.RegisterEffect(GameEvent.SELECTABLE_SHOP_ITEM_EQUIPPED, _Clip(AudioName.SFX_EQUIP));
		audioEffects.RegisterEffect(ShopEvent.PURCHASE, _Clip(AudioName.SFX_UI_PURCHASE));
		audioEffects.RegisterEffect(MissionEvent.COMPLETED, _Clip(AudioName.SFX_UI_MISSION_COMPLETE));
		audioEffects.RegisterEffect(MissionEvent.STAR_EARNED, _Clip(AudioName.SFX_UI_EARN_STAR));
		audioEffects.RegisterEffect(PowerUpEvent.EXTRA_MANA, _Clip(AudioName.SFX_MANA_REFILL));

		// Each loop is driven by a start and a stop effect type given the same clip name, so both
		// refer to the one looping sound.
		audioEffects.RegisterEffect(EffectEvent.START_COIN_LOOP, new RandomAudioEffectData<StartLoopedAudioEffect>(new string[] {AudioName.SFX_COIN_LOOP}));
		audioEffects.RegisterEffect(EffectEvent.STOP_COIN_LOOP, new RandomAudioEffectData<StopLoopedAudioEffect>(new string[] {AudioName.SFX_COIN_LOOP}));
		audioEffects.RegisterEffect(EffectEvent.START_SCORE_LOOP, new RandomAudioEffectData<StartLoopedAudioEffect>(new string[] {AudioName.SFX_SCORE_LOOP}));
		audioEffects.RegisterEffect(EffectEvent.STOP_SCORE_LOOP, new RandomAudioEffectData<StopLoopedAudioEffect>(new string[] {AudioName.SFX_SCORE_LOOP}));
		// A second registration for STOP_SCORE_LOOP, adding the SFX_SCORE_TAIL clip beside the
		// loop stop.
		audioEffects.RegisterEffect(EffectEvent.STOP_SCORE_LOOP, _Clip(AudioName.SFX_SCORE_TAIL));
		audioEffects.RegisterEffect(EffectEvent.PHOTO_FLASH, _Clip(AudioName.SFX_PHOTO));
		audioEffects.RegisterEffect(EffectEvent.MANA_DEPLETED, _Clip(AudioName.SFX_MANA_DEPLETED));
		audioEffects.RegisterEffect(EffectEvent.NOT_ENOUGH_COINS, _Clip(AudioName.SFX_UI_ERROR));
		// The event data is the power-up level, which picks the spell sound.
		audioEffects.RegisterEffect(EffectEvent.POWER_UP_CAST_STARTED, new EffectData<CastAudioEffect>());
		// Second registration on POWER_UP_CAST_STARTED: wizard speech lines next to the
		// level-chosen spell sound above.
		audioEffects.RegisterEffect(EffectEvent.POWER_UP_CAST_STARTED, _Clip(AudioName.SPEECH_WIZARD_CAST_02, AudioName.SPEECH_WIZARD_CAST_03, AudioName.SPEECH_WIZARD_CAST_04, AudioName.SPEECH_WIZARD_CAST_06, AudioName.SPEECH_WIZARD_CAST_08));
		audioEffects.RegisterEffect(EffectEvent.UNDO_CAST_STARTED, _Clip(AudioName.SPEECH_CAST_SPELL_1, AudioName.SPEECH_CAST_SPELL_2, AudioName.SPEECH_CAST_SPELL_3));
		audioEffects.RegisterEffect(EffectEvent.TUTORIAL_MASTER_SPEAK_NEUTRAL, _Clip(AudioName.SPEECH_TEACHER_01, AudioName.SPEECH_TEACHER_02, AudioName.SPEECH_TEACHER_03, AudioName.SPEECH_TEACHER_04, AudioName.SPEECH_TEACHER_05));
		audioEffects.RegisterEffect(EffectEvent.TUTORIAL_MASTER_SPEAK_HAPPY, _Clip(AudioName.SPEECH_TEACHER_06, AudioName.SPEECH_TEACHER_07, AudioName.SPEECH_TEACHER_08, AudioName.SPEECH_TEACHER_09, AudioName.SPEECH_TEACHER_10));

		// Enemy events: sets of speech clips for intro, cast and laugh, and single clips for
		// lightning and being zapped.
		audioEffects.RegisterEffect(EnemyEvent.INTRODUCTION_START, _Clip(AudioName.SPEECH_ENEMY_INTRO_03, AudioName.SPEECH_ENEMY_INTRO_04, AudioName.SPEECH_ENEMY_INTRO_05));
		audioEffects.RegisterEffect(EnemyEvent.CAST_START, _Clip(AudioName.SPEECH_ENEMY_CAST_03, AudioName.SPEECH_ENEMY_CAST_06, AudioName.SPEECH_ENEMY_CAST_08, AudioName.SPEECH_ENEMY_CAST_10, AudioName.SPEECH_ENEMY_CAST_12));
		audioEffects.RegisterEffect(EnemyEvent.LAUGH_START, _Clip(AudioName.SPEECH_ENEMY_LAUGH_01, AudioName.SPEECH_ENEMY_LAUGH_02, AudioName.SPEECH_ENEMY_LAUGH_04, AudioName.SPEECH_ENEMY_LAUGH_05));
		audioEffects.RegisterEffect(EnemyEvent.LIGHTNING_START, _Clip(AudioName.SFX_DARK_MAGIC));
		audioEffects.RegisterEffect(EnemyEvent.ZAPPED, _Clip(AudioName.SPEECH_ZAPPED));

		// Called once, after every registration above.
		audioEffects.Init();
	}

	/// <summary>
	/// A plain clip effect; with several names each event plays one of them, all in turn.
	/// </summary>
	private EffectData _Clip(params string[] audioNames)
	{
		// One name yields a one-element list; every effect made here uses the base AudioEffect
		// type.
		return new RandomAudioEffectData<AudioEffect>(audioNames);
	}
}

/*
 * Panel step that teaches the energy potion. It grants one ItemRagePotion, makes sure the energy
 * bar is active and slid in, shows the tutorial props, points a looping hand at the potion button,
 * and closes the panel when the ENERGY_POTION_USED event arrives.
 */
using UnityEngine;

public class TutorialUseEnergyStep : TutorialPanelStep {
	
	private TutorialHandAnimator _handAnim;
	private GameObject _energyBar;
	
	public TutorialUseEnergyStep():base() {
	}
	
	public override void StartStep() {
		base.StartStep();
		
		
		Singleton<VarManager>.Instance.AddToVar<int>("ItemRagePotion", 1);
		_energyBar = Singleton<SceneManager>.Instance.GetObject("EnergyProgressBar");
		// The bar is turned on before MoveExternal because it may start out inactive.
		if(!_energyBar.activeSelf)
		{
			_energyBar.SetActive(true);
		}
		StateChangeMovement.MoveExternal(_energyBar, "Show", false);
		Singleton<PropsManager>.Instance.ShowPropsForTutorial();
		
		_handAnim = Singleton<ResourceManager>.Instance.InstantiateByName("TUTORIAL_HAND", Vector3.zero, Singleton<SceneManager>.Instance.GetObject("EnergyPotionButton")).GetComponent<TutorialHandAnimator>();
		_handAnim.transform.localPosition = new Vector3(-70, -70);
		_handAnim.SetLeftTop();
		_handAnim.Play();
		
		Singleton<EventManager>.Instance.AddEventListener("ENERGY_POTION_USED", _HandlePotionUsed);
	}
	
	private void _HandlePotionUsed(BaseEvent evt) {
		if(Singleton<EventManager>.exists) {
			Singleton<EventManager>.Instance.RemoveEventListener("ENERGY_POTION_USED", _HandlePotionUsed);
		}
		
		base.Continue();
		// Energy tutorial mode on the bar is enabled only after the potion is used, as the panel
		// starts closing.
		_energyBar.GetComponent<EnergyProgressController>().EnableEnergyTutorial();
	}
	
	public override void CleanUp ()
	{
		base.CleanUp ();
		
		if(_handAnim != null) {
			Destroy(_handAnim.gameObject);
		}
		
	}
	
	public override void Continue ()
	{
		// Do nothing
	}
}

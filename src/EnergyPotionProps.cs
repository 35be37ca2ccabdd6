/*
 * Energy potion item: after the base use spends one ItemRagePotion, it adds 600 energy and
 * announces ENERGY_POTION_USED.
 */
using UnityEngine;

public class EnergyPotionProps : Props {
	const float _addEnergy = 600;
	// Use this for initialization
	void Start () {
		_varName = "ItemRagePotion";
	}

	public override void UseTool ()
	{
		base.UseTool ();
		Singleton<RewardStage>.Instance.AddEnergy(_addEnergy);
		Singleton<EventManager>.Instance.DispatchEvent(new PropsEvent("ENERGY_POTION_USED"));
	}
}

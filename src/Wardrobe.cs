/*
 * Defines shop items for outfits, hats and masks, plus a manager that persists across scenes,
 * registers the items and tracks the selected one of each kind. Each selection is stored in
 * VarManager under SelectedOutfit, SelectedHat or SelectedMask as the item's varName. It is read
 * back through a varName-to-item map. Items can depend on objectives that make them active or
 * unlock them.
 */
using UnityEngine;
using System.Collections;


public class WardrobeItem : SelectableShopItem
{
	Objective _activeObjective;
	Objective _unlockObjective;
	
	/// <summary>
	/// Both objectives are optional: a null one leaves the item active and unlocked.
	/// </summary>
	public WardrobeItem(string wardrobeItemName, string varName, int price, Objective activeObjective=null, Objective unlockObjective=null, bool isInAppPurchaseItemIn = false) : base(wardrobeItemName, price, varName, "SelectableBuyShopItem", isInAppPurchaseItemIn) 
	{
		_activeObjective = activeObjective;
		_unlockObjective = unlockObjective;
	}
	
	public override bool isActive
	{
		get{
			if(_activeObjective == null)
			{
				return true;
			}
			
			return _activeObjective.isCompleted;
		}
	}
	
	public override bool locked
	{
		get{
			if(_unlockObjective==null)
			{
				return false;
			}
			
			return !_unlockObjective.isCompleted;
		}
	}
	
	public override string itemDescription
	{
		get{
			// Locked items show a language string keyed by varName plus LOCKED; otherwise the
			// brace block below acts as the else branch.
			if(locked)
			{
				return Singleton<LanguageManager>.Instance.GetById(varName + "LOCKED");
			}
			{
				return base.itemDescription;	
			}
		}
	}
}

public class Hat : WardrobeItem
{
	public Hat(string hatName, int price, Objective activeObjective=null, Objective unlockObjective=null , bool isInAppPurchaseItemIn=false) : base(hatName, "SelectedHat", price, activeObjective, unlockObjective, isInAppPurchaseItemIn)
	{
			
	}
}

public class Mask : WardrobeItem
{
	public bool inFrontOfHat;
	
	int _price;
	
	public Mask(string maskName, int price, bool inFrontOfHatIn=true, Objective activeObjective=null, Objective unlockObjective=null, bool isInAppPurchaseItemIn=false) : base(maskName, "SelectedMask", price, activeObjective, unlockObjective, isInAppPurchaseItemIn)
	{	
		inFrontOfHat = inFrontOfHatIn;
	}	
}

public class Outfit : WardrobeItem
{
	public Outfit(string outfitName, int price, Objective activeObjective=null, Objective unlockObjective=null, bool isInAppPurchaseItemIn=false) : base(outfitName, "SelectedOutfit", price, activeObjective, unlockObjective, isInAppPurchaseItemIn)
	{
		
	}	
}


public class WardrobeManager : Singleton<WardrobeManager>
{
	private ArrayList _outfits = new ArrayList();
	private Hashtable _outfitMap = new Hashtable();
	
	private ArrayList _hats = new ArrayList();
	private Hashtable _hatMap = new Hashtable();
	
	private ArrayList _masks = new ArrayList();
	private Hashtable _maskMap = new Hashtable();
	
	void Start()
	{
		// Keeps the manager across scene loads so registered items and their maps survive.
		DontDestroyOnLoad(this.gameObject);
	}
	
	/// <summary>
	/// Must run after at least one item of each kind is registered, since an empty list makes index
	/// 0 throw. It only fills kinds whose stored name finds no item in the map.
	/// </summary>
	public void Init()
	{
	    if(selectedOutfit == null)
	        selectedOutfit = _outfits[0] as Outfit;
	    if(selectedHat == null)
	        selectedHat = _hats[0] as Hat;
	    if(selectedMask == null)
	        selectedMask = _masks[0] as Mask;
	}
	
	/// <summary>
	/// The list keeps every registration in order, while the map keeps only the last item per
	/// varName, so a duplicate appears twice in the list but once in the map.
	/// </summary>
	public void RegisterOutfit(Outfit outfit)
	{
		_outfits.Add(outfit);
		_outfitMap[outfit.varName] = outfit;
	}
	
	public ArrayList outfits
	{
		get{
			return _outfits;
		}
	}
	
	public Outfit selectedOutfit
	{
		get{
			// Looks up the stored name in the map; a name never registered yields null.
			return _outfitMap[Singleton<VarManager>.Instance.GetVar<string>("SelectedOutfit")] as Outfit;
		}
		set{
			Singleton<VarManager>.Instance.SetVar<string>("SelectedOutfit", value.varName);
		}
	}
	
	public void RegisterHat(Hat hat)
	{
		_hats.Add(hat);
		_hatMap[hat.varName] = hat;
	}
	
	public ArrayList hats
	{
		get{
			return _hats;
		}
	}
	
	public Hat selectedHat
	{
		get{
			return _hatMap[Singleton<VarManager>.Instance.GetVar<string>("SelectedHat")] as Hat;
		}
		set{
			Singleton<VarManager>.Instance.SetVar<string>("SelectedHat", value.varName);
		}
	}
	
	
	public void RegisterMask(Mask mask)
	{
		_masks.Add(mask);
		_maskMap[mask.varName] = mask;
	}
	
	public ArrayList masks
	{
		get{
			return _masks;
		}
	}
	
	public Mask selectedMask
	{
		get{
			return _maskMap[Singleton<VarManager>.Instance.GetVar<string>("SelectedMask")] as Mask;
		}
		set{
			Singleton<VarManager>.Instance.SetVar<string>("SelectedMask", value.varName);
		}
	}
}

/// <summary>
/// Fills SuggestionManager with tips. It calls Initialize first, then adds eleven suggestions, each
/// with no objective targets and the same weight of 1f, and finally reports SUCCESS. A private
/// helper searches MenuManager's menu groups for a shop item by its variable name. It returns the
/// first match it finds, or null.
/// </summary>
public class InitSuggestionsCommand : AbstractCommand
{
    public InitSuggestionsCommand() : base(null, null)
    {
    }

    public override void Execute()
    {
        // Initialize runs before any AddTip call, so every tip below is added after that setup.
        SuggestionManager.Instance.Initialize();
        // Each tip gets an empty ObjectiveTarget array and a weight of 1f. No tip is weighted
        // above another.
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_01_ENEMY_STAFF", new ObjectiveTarget[0]), 1f);
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_02_PETRIFY", new ObjectiveTarget[0]), 1f);
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_03_BRICK_ZAPPERS", new ObjectiveTarget[0]), 1f);
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_04_STEADY_BUILDING", new ObjectiveTarget[0]), 1f);
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_05_WIDER_BUILDING", new ObjectiveTarget[0]), 1f);
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_07_FLAT_SURFACE", new ObjectiveTarget[0]), 1f);
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_08_SHAPE_SHIFTER", new ObjectiveTarget[0]), 1f);
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_09_WIND", new ObjectiveTarget[0]), 1f);
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_10_CHECKPOINT_LIFE", new ObjectiveTarget[0]), 1f);
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_11_WARDROBE", new ObjectiveTarget[0]), 1f);
        SuggestionManager.Instance.AddTip(new Suggestion("SUGGESTION_12_MAGIC_UPGRADE", new ObjectiveTarget[0]), 1f);
        _CommandDone(SUCCESS, null);
    }

    /// <summary>
    /// Walks every menu group and every item in it in order, and returns the first ShopItem whose
    /// varName equals id.
    /// </summary>
    private ShopItem _GetShopItemByVarName(string id)
    {
        foreach (MenuGroup group in MenuManager.Instance.menuGroups)
        {
            foreach (DataItem item in group.menuItems)
            {
                // The "as" cast yields null for items that are not ShopItems, so those items are
                // skipped rather than throwing.
                ShopItem shopItem = item as ShopItem;
                if (shopItem != null)
                {
                    if (shopItem.varName == id)
                    {
                        return shopItem;
                    }
                }
            }
        }
        // Reached when no group holds a matching ShopItem, including when the id is null and no
        // varName is null.
        return null;
    }
}

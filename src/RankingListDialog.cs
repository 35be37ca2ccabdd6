/*
 * Shows a leaderboard of up to 30 rows that the player toggles between the entries around their
 * own rank and the top 30, both requested from RalmeTor with a callback. Open creates 30 empty row
 * objects and then requests the player's own ranking. Each request disables the switch button and
 * shows a loading text, which _HandleUpdateScrollView replaces when a reply is handled. A
 * successful reply replaces _rankDataList, and _UpdateScrollItemUI copies it into the rows,
 * highlighting the row whose account matches _myAccount and scrolling toward it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One leaderboard row; account is compared with _myAccount to find the player's own row.
/// </summary>
public class RankDataItem
{
    public int rank;
    public string name;
    public int score;
    public string account;
}

/// <summary>
/// Leaderboard dialog that switches between the player's own neighbourhood and the top 30, fetched
/// from RalmeTor.
/// </summary>
public class RankingListDialog : Dialog
{

    #region UI Data Define

    private const string _myRankingText = "查看我的排名";
    private const string _topRankingText = "查看Top30排名";
    /// <summary>
    /// Leaderboard ID passed to both RalmeTor rank requests.
    /// </summary>
    public const int rankID = 2;
    /// <summary>
    /// Used only to space the scores in _GenTestData.
    /// </summary>
    private const int _sizeInPage = 10;
    /// <summary>
    /// Number of row objects created in Open, and the cap on how many rows are filled with data.
    /// </summary>
    private const int _rankingSize = 30;

    /// <summary>
    /// 1-based row that _GenTestData marks as the player.
    /// </summary>
    private const int testMyRank = 18;

    public UIDialogButton closeDialogBtn;
    public SwitchRankingButton switchRankingBtn;

    public UIGrid rankingGrid;
    public UIScrollView rankingScroll;
    public UIPanel rankingPanel;
    public UIScrollBar scrollBar;

    /// <summary>
    /// Button label to show once the pending request is answered; it names the view that the next
    /// click will load.
    /// </summary>
    private string _nextSwitchText = string.Empty;

    private string _myAccount = string.Empty;
    private List<RankDataItem> _rankDataList = new List<RankDataItem>();

    private List<RankingScrollItem> _rankingItemList = new List<RankingScrollItem>();
    #endregion

    #region Event Handler

    /// <summary>
    /// Builds 30 fake rows with ranks 1 to 30 and scores of rank times 10 plus 0 to 9, so rank 3
    /// scores 30 to 39. It then gives row 18 the saved nickname and makes its account the player's.
    /// </summary>
    private void _GenTestData(List<RankDataItem> testDataList)
    {
        for (int i = 0; i < _rankingSize; i++)
        {
            var item = new RankDataItem();
            item.name = "player" + i;
            item.rank = i + 1;
            item.score = (item.rank * _sizeInPage) + Random.Range(0, _sizeInPage);
            item.account = string.Empty;

            testDataList.Add(item);
        }

        testDataList[testMyRank - 1].name = Singleton<VarManager>.Instance.GetVar<string>("NICKNAME");
        testDataList[testMyRank - 1].account = "TestAccount";
        _myAccount = testDataList[testMyRank - 1].account;
    }

    /// <summary>
    /// Callback for both RalmeTor rank requests. OpCode 6 carries the player's account; OpCode 5 is
    /// treated as the top list.
    /// </summary>
    private void _HandleUpdateScrollView(string jdata)
    {
        Debug.Log("[RalmeTor Callback] _HandleUpdateScrollView" + jdata);

        var eo = new RalmetorObject(jdata);
        if (eo.ErrCode == 0)
        {
            _rankDataList.Clear();
            switchRankingBtn.btnLabel.text = _nextSwitchText;
            switchRankingBtn.GetComponent<UIButton>().isEnabled = true;

            var list = eo.RankList;
            // Only the own-rank reply sets _myAccount; a top-list reply keeps the account from the
            // last own-rank reply for highlighting.
            if (eo.OpCode == 6)
            {
                _myAccount = eo.MyAccount;
            }

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    CRank rt = (CRank)list[i];
                    Debug.Log("prase info: [" + i + "] Account " + rt.Account + ", Name " + rt.Name 
                                    + ", Photo " + rt.Photo + ", Rank " + rt.Rank + ", Score " + rt.Score );

                    var item = new RankDataItem();
                    item.name = rt.Name;
                    item.rank = rt.Rank;
                    item.score = rt.Score;
                    item.account = rt.Account;

                    _rankDataList.Add(item);
                }
            }

            // An empty successful reply leaves the old rows on screen, even though _rankDataList
            // is now empty.
            if (_rankDataList.Count > 0)
            {
                // An OpCode 5 reply scrolls to the top; any other code scrolls toward the player's
                // row.
                if (eo.OpCode == 5)
                {
                    _UpdateScrollItemUI(true);
                }
                else
                {
                    _UpdateScrollItemUI(false);
                }
            }
        }
        else
        {
            Debug.Log("[RalmeTor o.ErrCode] Code : " + eo.ErrCode);
            // On error the old rows stay, but the button gets its next label and is re-enabled so
            // the player can switch again.
            switchRankingBtn.btnLabel.text = _nextSwitchText;
            switchRankingBtn.GetComponent<UIButton>().isEnabled = true;
        }
    }
    #endregion

    private void _TestGetRank()
    {
        _rankDataList.Clear();
        _GenTestData(_rankDataList);
        _UpdateScrollItemUI(true);
    }

    public override void Open()
    {
        for (int i = 0; i < _rankingSize; i++)
        {
            var obj = Singleton<ResourceManager>.Instance.InstantiateByName("RANKING_ITEM", Vector3.zero, rankingGrid.gameObject);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);

            var item = obj.GetComponent<RankingScrollItem>();
            item.SetEmpty();

            _rankingItemList.Add(item);
        }

        // Starting on the player's own ranking matches SwitchRankingButton starting with isTop
        // false, so its first click loads the top list.
        _GetMyRank();
        _nextSwitchText = _topRankingText;
        switchRankingBtn.OnSwitchClickEvent += _OnSwitchRanking;
        closeDialogBtn.OnClickEvent += _OnCloseDialog;
    }

    private void _UpdateScrollItemUI(bool isTop)
    {
        Debug.Log("[RalmeTor Update Scroll] _UpdateScrollData Count " + _rankDataList.Count);

        int offset = 0;
        int i;
        
        // Rows are filled up to the smallest of 30, the data count and the row count; i keeps its
        // value for the blanking loop below.
        for (i = 0; i < _rankingSize && i < _rankDataList.Count && i < _rankingItemList.Count; i++)
        {
            var item = _rankingItemList[i];

            item.rankLabel.text = _rankDataList[i].rank.ToString();
            item.nameLabel.text = _rankDataList[i].name;
            item.scoreLabel.text = _rankDataList[i].score.ToString();
            item.scoreLabel.color = new Color32(150, 91, 47, 255);

            item.UpdateUI(_rankDataList[i].rank);

            // offset becomes the 1-based row of the player's entry, or stays 0 when no account
            // matches; if several rows match, the last one wins.
            if (_myAccount == _rankDataList[i].account)
            {
                item.background.color = new Color32(189, 110, 37, 255);
                item.scoreLabel.color = Color.white;
                item.nameLabel.color = Color.white;
                item.rankLabel.color = Color.white;

                offset = i + 1;
            }
            else if (i % 2 == 0)
            {
                item.background.color = new Color32(221, 173, 106, 255);
            }
            else
            {
                item.background.color = new Color32(217, 160, 88, 255);
            }
        }

        Debug.Log("[RalmeTor Update Scroll] Empty Count" + (_rankingItemList.Count - i));

        // Rows past the data are blanked but keep the alternating background colours.
        for (; i < _rankingItemList.Count; i++)
        {
            var item = _rankingItemList[i];
            item.SetEmpty();

            if (i % 2 == 0)
            {
                item.background.color = new Color32(221, 173, 106, 255);
            }
            else
            {
                item.background.color = new Color32(217, 160, 88, 255);
            }
        }

        if (isTop)
        {
            _UpdateScrollbar();
        }
        else
        {
            _UpdateScrollbar(offset);
        }
    }

    private void _InitPostion()
    {
        NETools.SetTranPosY(rankingScroll.transform, -20f);

        rankingPanel.clipOffset = Vector2.zero;            

        rankingScroll.GetComponent<BoxCollider>().center = new Vector3(0, -500, 0);
    }

    private void _UpdateScrollbar(int offset = 0 )
    {
        Debug.Log("[RalmeTor Scrollbar] _UpdateScrollbar offset " + offset);

        // Maps the player's row to a scrollbar value: offset 5 gives 0, offset 18 gives 0.65, and
        // offset 25 gives 1. The top view passes 0, which gives -0.25.
        scrollBar.value = (offset - 5f) / 20f;
    }

    public override void Close()
    {
        closeDialogBtn.OnClickEvent -= _OnCloseDialog;
        switchRankingBtn.OnSwitchClickEvent -= _OnSwitchRanking;
    }

    private void _OnCloseDialog()
    {
        Singleton<EventManager>.Instance.DispatchEvent(new DialogEvent("DIALOG_CLOSED"));
    }

    private void _OnSwitchRanking(bool isTop)
    {
        if (isTop)
        {
            _GetTopRank();
        }
        else
        {
            _GetMyRank();
        }
    }

    private void _GetMyRank()
    {
        Debug.Log("[RalmeTor GetRank] GetMyRank : Start");
        RalmeTor.GetMyRank(rankID,
           1,
           15,
           this,
           _HandleUpdateScrollView);
        Debug.Log("[RalmeTor GetRank] GetMyRank : End");

        _nextSwitchText = _topRankingText;
        switchRankingBtn.btnLabel.text = "加载中...";
        switchRankingBtn.GetComponent<UIButton>().isEnabled = false;
    }

    private void _GetTopRank()
    {        
        Debug.Log("[RalmeTor GetRank] GetWholeRank : Start");
        RalmeTor.GetWholeRank(rankID,
            1,
            1,
            _rankingSize,
            this,
            _HandleUpdateScrollView);
        Debug.Log("[RalmeTor GetRank] GetWholeRank : End");

        _nextSwitchText = _myRankingText;
        switchRankingBtn.btnLabel.text = "加载中...";
        switchRankingBtn.GetComponent<UIButton>().isEnabled = false;
    }
}

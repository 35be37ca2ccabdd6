/*
 * Displays one leaderboard row and its avatar. UpdateUI shows the user block, gives ranks 1 to 3 a
 * rank ornament and a fixed outfit, and picks a random outfit for any other rank. SetEmpty clears
 * the texts and hides the user block and the ornament. Both Start and UpdateUI realign the rank
 * label and the user block to the width of the rank text.
 */
using UnityEngine;

public class RankingScrollItem : MonoBehaviour {

    public UILabel rankLabel;
    public UILabel nameLabel;
    public UILabel scoreLabel;
    public GameObject userObj;
    public UISprite photo;
    public UISprite background;
    public UISprite rankOrn;

    private const string photoBaseName = "gph_icon_outfit_";
    /// <summary>
    /// The first three entries are the avatars used for ranks 1, 2 and 3.
    /// </summary>
    private string[] photoSpriteName = new string[]
    {
        "gold",
        "default",
        "leprechaun",
        "dutch",
        "female",
        "smoking",
        "wizard"
    };

    private string[] rankSpriteName = new string[]
    {
        "rank1",
        "rank2",
        "rank3"
    };

    private const int rankX = -220;
    private const int userX = -170;
    private void Start()
    {
        _UpdateAlign();
    }

    private void _UpdateAlign()
    {
        // Rank texts longer than two characters move the rank label 6 units and the user block 12
        // units per character. A three-digit rank places them at -202 and -134.
        if (rankLabel.text.Length - 2 > 0)
        {            
            NETools.SetTranPosX(rankLabel.transform, rankX + rankLabel.text.Length * 6);
            NETools.SetTranPosX(userObj.transform, userX + rankLabel.text.Length * 12);
        }
        else
        {
            NETools.SetTranPosX(rankLabel.transform, rankX);
            NETools.SetTranPosX(userObj.transform, userX);
        }    
    }

    public void SetEmpty()
    {
        rankLabel.text = string.Empty;
        userObj.SetActive(false);
        nameLabel.text = string.Empty;
        rankOrn.gameObject.SetActive(false);
        scoreLabel.text = string.Empty;
    }

    public void UpdateUI(int rank)
    {
        userObj.SetActive(true);

        int id = -1;
        if (rank <= 3)
        {
            id = rank - 1;
            rankOrn.gameObject.SetActive(true);
            rankOrn.spriteName = rankSpriteName[rank - 1];
        }
        else
        {
            // The integer Random.Range excludes its upper bound, so any of the seven outfits can
            // be picked, including the top-three ones, and a new pick is made on every update.
            id = Random.Range(0, photoSpriteName.Length);
            rankOrn.gameObject.SetActive(false);
        }
        string spriteName = photoSpriteName[id];

        photo.spriteName = photoBaseName + spriteName;

        _UpdateAlign();
    }
}

/// <summary>
/// Data item that pairs a world id with a leaderboard id built by appending a base id. For example,
/// world "w1" with base "_TOWER_HEIGHT" gives "w1_TOWER_HEIGHT".
/// </summary>
public class WorldLeaderboardItem : DataItem {
  private string _worldId;
  private string _leaderboardId;

  public WorldLeaderboardItem(string worldIdIn, string leaderboardBaseIdIn, string idIn) : base(idIn) {
    _worldId = worldIdIn;
    _leaderboardId = worldIdIn + leaderboardBaseIdIn;
  }

  #region Getters

  public string worldId { get { return _worldId; } }
  public string leaderboardId { get { return _leaderboardId; } }
  #endregion
}

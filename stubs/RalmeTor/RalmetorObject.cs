// Stand-in for the RalmeTor SDK's RalmetorObject (the SDK's reply, parsed from its JSON).
using System.Collections.Generic;
using System.Text.Json;

public class RalmetorObject
{
	public int ErrCode;
	public int OpCode;
	public string MyAccount;
	public List<CRank> RankList;

	public RalmetorObject(string json)
	{
		using (JsonDocument document = JsonDocument.Parse(json))
		{
			JsonElement root = document.RootElement;
			JsonElement value;
			ErrCode = root.GetProperty("ErrCode").GetInt32();
			OpCode = root.GetProperty("OpCode").GetInt32();
			if (root.TryGetProperty("MyAccount", out value)) MyAccount = value.GetString();
			if (root.TryGetProperty("RankList", out value))
			{
				RankList = new List<CRank>();
				foreach (JsonElement item in value.EnumerateArray())
				{
					CRank rank = new CRank();
					rank.Account = item.GetProperty("Account").GetString();
					rank.Name = item.GetProperty("Name").GetString();
					rank.Photo = item.GetProperty("Photo").GetString();
					rank.Rank = item.GetProperty("Rank").GetInt32();
					rank.Score = item.GetProperty("Score").GetInt32();
					RankList.Add(rank);
				}
			}
		}
	}
}

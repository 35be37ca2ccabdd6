// Stand-in for the RalmeTor SDK's CRank (one entry of a rank list).
public class CRank
{
	public string Account;
	public string Name;
	public string Photo;
	public int Rank;
	public int Score;
}

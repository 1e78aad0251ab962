/// <summary>
/// A single string constant holding a Google Play Games leaderboard identifier.
/// </summary>
public static class GPGSIds
{
	public const string leaderboard_blange = "YOUR_LEADERBOARD_ID";
}

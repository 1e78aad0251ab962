/// <summary>
/// String constants shared across the game, named for saved data, crystals, the current color, ads
/// and a leaderboard.
/// </summary>
public static class Basic
{
	public const string save = "save";
	public const string crystals = "crystals";
	public const string currentColor = "currentColor";
	public const string gameID = "YOUR_ADS_GAME_ID";
	public const string respawnAdNum = "YOUR_AD_PLACEMENT_ID";
	public const string indificatorGP = "YOUR_LEADERBOARD_ID";
}

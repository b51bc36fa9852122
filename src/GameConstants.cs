/// <summary>
/// Constants and flags shared across scenes.
/// </summary>
public class GameConstants {

	public const string remove_Ads_Preference_Tag = "remove_ads";
	public static bool isGameOver;
}

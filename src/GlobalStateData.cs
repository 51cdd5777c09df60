/// <summary>
/// State that lasts for the whole run, across scene loads.
/// </summary>
public class GlobalStateData
{
	public static readonly GlobalStateData Instance = new GlobalStateData();

	public bool interstitialShown; // Whether the splash has already moved on to the game in this run.
}

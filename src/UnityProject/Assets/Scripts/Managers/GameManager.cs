public class GameManager
{
	public enum World
	{
		eWorld_BlueSky = 0,
		eWorld_SodaSunset,
		eWorld_BonusWorld
	};
	/// <summary>
	/// Their sum, 36, sizes Profile.m_LevelData.
	/// </summary>
	public static readonly int[] kLevelsPerWorld = new int[]{12, 12, 12};
	public static readonly GameManager Instance = new GameManager();

	// the world whose tab is shown
	public World CurrentWorld { get; set; }
}

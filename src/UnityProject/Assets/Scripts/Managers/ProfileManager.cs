/*
 * Keeps the profile's completion flags for all worlds in one array, sized as the sum of
 * kLevelsPerWorld: 12 + 12 + 12 = 36.
 */
using System.Linq;

public struct LevelData
{
	public bool LevelComplete;
}

public class Profile
{
	public LevelData[] m_LevelData = new LevelData[GameManager.kLevelsPerWorld.Sum()];
}

public class ProfileManager
{
	public static readonly ProfileManager Instance = new ProfileManager();
	public Profile CurrentProfile { get; } = new Profile();
}

/// <summary>
/// The enemy count, which the in-game buttons reset when they leave or replay a level.
/// </summary>
[System.Serializable]
public class Status
{
	public static int EnemyCount;
}

/// <summary>
/// Counts the enemies of a run; the in-game buttons reset it when they leave or replay a level.
/// </summary>
public class Status
{
	public static int EnemyCount;
}

/// <summary>
/// Serializable enums for point levels and walk or attack states, each defined twice with identical
/// values.
/// </summary>
[System.Serializable]
public enum GAME_POINTS
{
	ZERO,
	FIRST,
	SECOND,
}
[System.Serializable]
public enum GAME_POINTS2
{
	ZERO,
	FIRST,
	SECOND,
}
[System.Serializable]
public enum GAME_STATE
{
	WALK,
	ATTACK,
}
[System.Serializable]
public enum GAME_STATE2
{
	WALK,
	ATTACK,
}

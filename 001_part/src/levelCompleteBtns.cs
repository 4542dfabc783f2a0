/// <summary>
/// Serializable enum holding the values Replay, menu and Next.
/// </summary>
[System.Serializable]
public enum levelCompleteBtns
{
	Replay,
	menu,
	Next,
}

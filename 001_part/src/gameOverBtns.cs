/// <summary>
/// Serializable enum with two values, Replay and menu.
/// </summary>
[System.Serializable]
public enum gameOverBtns
{
	Replay,
	menu,
}

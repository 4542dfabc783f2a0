/// <summary>
/// Serializable enum holding values such as Play, Start, More and Back.
/// </summary>
[System.Serializable]
public enum menuBtns
{
	Play,
	Replay,
	More,
	Facebook,
	Start,
	Back,
}

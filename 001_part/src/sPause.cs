/// <summary>
/// Serializable enum holding values such as Mainmenu, Pause, Resume and Next.
/// </summary>
[System.Serializable]
public enum sPause
{
	Mainmenu,
	Replay,
	Play,
	Pause,
	Resume,
	Next,
}

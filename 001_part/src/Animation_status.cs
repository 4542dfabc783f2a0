/// <summary>
/// Serializable enum naming an idle state and in and out phases for l and r.
/// </summary>
[System.Serializable]
public enum Animation_status
{
	idle,
	l_animation_in,
	l_animation_out,
	r_animation_in,
	r_animation_out,
}

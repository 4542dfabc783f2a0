/// <summary>
/// Two serializable enums that each hold the same Next and Back values.
/// </summary>
[System.Serializable]
public enum Arrow
{
	Next,
	Back,
}
[System.Serializable]
public enum Type_arrow
{
	Next,
	Back,
}

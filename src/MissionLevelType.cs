/// <summary>
/// Four levels numbered 0 to 3 in declared order, Easy first.
/// </summary>
public enum MissionLevelType
{
	Easy,
	Normal,
	Hard,
	VeryHard
}

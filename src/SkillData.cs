/// <summary>
/// Skill record starting at level 1 of 6, with gain time, gold multiplier and durations.
/// </summary>
public class SkillData : BasicData
{
	public int CurrentLevel = 1;

	public int MaxLevel = 6;

	public float GainTime = 0.5f;

	public float GoldMagnification = 1.65f;

	public float Duration = 5f;

	public float BasicDuration = 5f;
}

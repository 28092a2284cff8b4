/// <summary>
/// Mission record adding level, target, progress, reward, success flag and enums for collect,
/// mission, price and level type.
/// </summary>
public class MissionData : BasicData
{
	public int Level = 1;

	public int Condition;

	public int Progess;

	public int Pride;

	public bool IsSuccess;

	public MissionCollectType missionCollectType = MissionCollectType.CollectCoin;

	public MissionType missionType;

	public MissionPriceType missionPriceType;

	public MissionLevelType missionLevelType;
}

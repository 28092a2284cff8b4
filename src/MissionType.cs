/// <summary>
/// Two kinds; CollectMission, value 0, is the default of an unset field.
/// </summary>
public enum MissionType
{
	CollectMission,
	FreeMission
}

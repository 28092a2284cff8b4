/// <summary>
/// Four values from 0; CollectCoin is what an unset field holds.
/// </summary>
public enum MissionCollectType
{
	CollectCoin,
	RunMetter,
	PlayTimes,
	DestoryObs
}

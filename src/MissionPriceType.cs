/// <summary>
/// A single value, Gold, which is also the default, 0.
/// </summary>
public enum MissionPriceType
{
	Gold
}

/// <summary>
/// Two values; Gold, value 0, is the default of an unset field.
/// </summary>
public enum PriceType
{
	Gold,
	Rmb
}

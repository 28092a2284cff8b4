/// <summary>
/// Two values; Both, value 0, is what an unset field holds.
/// </summary>
public enum MsgBoxType
{
	Both,
	Single
}

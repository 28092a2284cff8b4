/// <summary>
/// Two states; Idle, value 0, is the default of an unset field.
/// </summary>
public enum CharacterSelect
{
	Idle,
	Select
}

/// <summary>
/// Two-value enum; Null, value 0, is the default of any unset field.
/// </summary>
public enum BillingFailReason
{
	Null,
	NoEnoughtMoney
}

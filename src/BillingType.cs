/// <summary>
/// Three-value enum; Null, value 0, is what an unset field holds.
/// </summary>
public enum BillingType
{
	Null,
	Success,
	Fail
}

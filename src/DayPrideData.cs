/// <summary>
/// Item record extended with prideGold and prideLife amounts.
/// </summary>
public class DayPrideData : BasicData
{
	public int prideGold;

	public int prideLife;
}

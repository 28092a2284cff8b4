/// <summary>
/// Shop item record adding prideGold, prideLife and a billing index string.
/// </summary>
public class ShopData : BasicData
{
	public int prideGold;

	public int prideLife;

	public string BllingIndex = string.Empty;
}

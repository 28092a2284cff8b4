/// <summary>
/// Shared item record with an id, name, icon, description, three prices and a price type.
/// </summary>
public class BasicData
{
	public string ID = string.Empty;

	public string name = string.Empty;

	public string BasicIco = string.Empty;

	public int basicPrice;

	public int goldPrice;

	public float rmbPrice;

	public PriceType priceType;

	public string Directions = string.Empty;
}

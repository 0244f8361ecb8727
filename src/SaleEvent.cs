/// <summary>
/// A special sale's configuration: the trigger chances per zone and the weighted offers, each a
/// JSON array of TriggerData and OfferData.
/// </summary>
public class SaleEvent
{
	public string triggerData;
	public string offerData;
	public float durationHours;
	public float cooldownHours;
}

/// <summary>
/// Immutable pair of a price and a count, both fixed by the constructor.
/// </summary>
public class BoosterConfig
{
    public readonly int price;
    public readonly int count;

    public BoosterConfig(int price, int count)
    {
        this.price = price;
        this.count = count;
    }
}

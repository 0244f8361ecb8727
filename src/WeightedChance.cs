using System.Collections.Generic;

/// <summary>
/// Picks one of its values at random, each in proportion to its chance; a zero chance is never
/// picked.
/// </summary>
public class WeightedChance
{
	List<object> values = new List<object>();
	List<float> chances = new List<float>();
	float total;

	public void Add(object value, float chance, int extra1, int extra2, int extra3)
	{
		values.Add(value);
		chances.Add(chance);
		total += chance;
	}

	/// <summary>
	/// Null when no value has a chance.
	/// </summary>
	public object GetValue()
	{
		float roll = UnityEngine.Random.value * total;
		object picked = null;
		for (int i = 0; i < values.Count; i++)
		{
			if (chances[i] <= 0) continue;
			picked = values[i];
			if (roll < chances[i]) break;
			roll -= chances[i];
		}
		return picked;
	}
}

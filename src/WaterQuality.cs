/// <summary>
/// Quality levels ordered so that higher settings have larger values.
/// </summary>
public enum WaterQuality
{
	High = 2,
	Medium = 1,
	Low = 0,
}

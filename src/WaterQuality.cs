using UnityEngine;

/// <summary>
/// Water quality levels, where higher numbers mean higher quality.
/// </summary>
public enum WaterQuality
{
	High = 2,
	Medium = 1,
	Low = 0,
}

using System;
using UnityEngine;

/// <summary>
/// Holds the current weather; the weather simulation itself is not part of this program.
/// </summary>
public class WeatherManager : MonoBehaviour
{
	public SO_Weather currentWeather;

	public void SetWeather(string weatherName, bool instant)
	{
		SO_Weather weather = Array.Find(Resources.LoadAll<SO_Weather>("Weathers"), w => w.name.Equals(weatherName, StringComparison.OrdinalIgnoreCase));
		if (weather != null)
		{
			currentWeather = weather;
		}
	}
}

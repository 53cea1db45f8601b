using UnityEngine;

namespace SelteMex
{
	/// <summary>
	/// Empty class in the SelteMex namespace; it has no members.
	/// </summary>
	public class DataPrefs
	{
	}
}

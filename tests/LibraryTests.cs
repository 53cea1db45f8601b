using UnityEngine;
using Xunit;

public class LibraryTests
{
	[Fact]
	public void CoinsAddDeductToNoLessThanZeroAndReadBack ()
	{
		PlayerPrefs.DeleteAll ();
		Currency.GetCoinAmount ();
		Currency.UpdateCoins (5, false);
		Assert.Equal (5, PlayerPrefs.GetInt ("Coins"));
		Currency.UpdateCoins (8, true);
		Assert.Equal (0, Currency.GetCoinAmount ());
		PlayerPrefs.SetInt ("Coins", 12);
		Assert.Equal (12, Currency.GetCoinAmount ());
	}
}

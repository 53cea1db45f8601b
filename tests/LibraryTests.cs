/*
 * Checks two helpers outside any scene: the coin balance that Currency keeps in PlayerPrefs, and
 * Pool, which hands out inactive copies made ahead of time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LibraryTests
{
	[Fact]
	public void CoinsAddDeductToNoLessThanZeroAndReadBack ()
	{
		PlayerPrefs.DeleteAll ();
		Currency.GetCoinAmount ();
		// From cleared prefs, adding 5 and then deducting 8 leaves 0. GetCoinAmount also reads
		// values written straight to PlayerPrefs.
		Currency.UpdateCoins (5, false);
		Assert.Equal (5, PlayerPrefs.GetInt ("Coins"));
		Currency.UpdateCoins (8, true);
		Assert.Equal (0, Currency.GetCoinAmount ());
		PlayerPrefs.SetInt ("Coins", 12);
		Assert.Equal (12, Currency.GetCoinAmount ());
		PlayerPrefs.SetInt ("Coins", 20);
		Currency.UpdateCoins (5, false);
		Assert.Equal (25, Currency.GetCoinAmount ());
	}

	[Fact]
	public void PoolHandsOutInactiveCopiesThenNullAndRefillsADestroyedSlot ()
	{
		var pool = new GameObject ("Pool").AddComponent<Pool> ();
		pool.CreatePool (new GameObject ("Coin"), 2);
		Assert.Equal (2, Engine.objects.Count (o => o.name == "Coin(Clone)" && !o.activeSelf));
		var first = pool.GetObject ();
		var second = pool.GetObject ();
		Assert.True (first.activeSelf && second.activeSelf && first != second);
		Assert.Null (pool.GetObject ());
		// After a handed-out copy is destroyed, the next request returns null and the one after
		// returns a new active copy.
		Object.Destroy (first);
		Assert.Null (pool.GetObject ());
		var refill = pool.GetObject ();
		Assert.True (refill && refill != first && refill.activeSelf);
	}
}

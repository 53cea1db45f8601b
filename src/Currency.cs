/*
 * Keeps a coin balance in PlayerPrefs under "Coins", reloading it into _Coins before each read or
 * change and writing it back after each change.
 */
using UnityEngine;
public class Currency
{
         
        
		static int _Coins;
		
		
		public Currency ()
		{
				
		}
		
		public static int GetCoinAmount ()
		{
				ManagePlayerPrefs ();
				return _Coins;
		}
		
		public static void UpdateCoins (int coins, bool deductCoins)
		{
				ManagePlayerPrefs ();
				if (deductCoins == false) {
						_Coins = _Coins + coins;
				} else {
						_Coins = _Coins - coins;
						// Deductions stop at zero: 30 coins minus 50 stores 0.
						if (_Coins <= 0)
								_Coins = 0;
				}
				
				ManagePlayerPrefs (false);
		}

		private static void ManagePlayerPrefs (bool getCoins = true)
		{
				if (getCoins == true) {
                        _Coins = PlayerPrefs.GetInt ("Coins", 0);
				} else {
                        PlayerPrefs.SetInt ("Coins", _Coins);
				}
		}

}

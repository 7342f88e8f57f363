/*
 * Tracks which shop elements each character owns and shows or hides the lock overlays over the six
 * element buttons of the dress-up scene. Each Kupljen method fixes a row and an element and
 * forwards to Kupi. Kupi updates the static tabel, PlayerPrefs and that element's overlay
 * together. CheckIsUnlock rebuilds tabel from PlayerPrefs for one character, then recomputes the
 * overlays from ButtonManager.komadOdece and ButtonManager.lockedItems. The overlays therefore
 * reflect only the category that is current at that call.
 */
using UnityEngine;

/// <summary>
/// Items the player owns. tabel holds, for the current character, one row per category
/// (ButtonManager.komadOdece: 0..6 clothing, 7..13 make-up) and one column per element 0..5;
/// 1 means owned. Each purchase is kept in PlayerPrefs per character.
/// </summary>
public class ShopItemsScript : MonoBehaviour {

	/// <summary>
	/// The table is static, so every instance and caller reads one table. It holds the character
	/// last loaded by CheckIsUnlock, and purchases add to it until the next load overwrites it.
	/// </summary>
	public static int[,] tabel = new int[14, 6];

	// KupljenRN: row R (clothing category 0..6, or make-up part p as row 7 + p), element N.
	public void Kupljen00 (int lik) { Kupi (lik, 0, 0); }
	public void Kupljen01 (int lik) { Kupi (lik, 0, 1); }
	public void Kupljen02 (int lik) { Kupi (lik, 0, 2); }
	public void Kupljen03 (int lik) { Kupi (lik, 0, 3); }
	public void Kupljen04 (int lik) { Kupi (lik, 0, 4); }
	public void Kupljen05 (int lik) { Kupi (lik, 0, 5); }
	public void Kupljen10 (int lik) { Kupi (lik, 1, 0); }
	public void Kupljen11 (int lik) { Kupi (lik, 1, 1); }
	public void Kupljen12 (int lik) { Kupi (lik, 1, 2); }
	public void Kupljen13 (int lik) { Kupi (lik, 1, 3); }
	public void Kupljen14 (int lik) { Kupi (lik, 1, 4); }
	public void Kupljen15 (int lik) { Kupi (lik, 1, 5); }
	public void Kupljen20 (int lik) { Kupi (lik, 2, 0); }
	public void Kupljen21 (int lik) { Kupi (lik, 2, 1); }
	public void Kupljen22 (int lik) { Kupi (lik, 2, 2); }
	public void Kupljen23 (int lik) { Kupi (lik, 2, 3); }
	public void Kupljen24 (int lik) { Kupi (lik, 2, 4); }
	public void Kupljen25 (int lik) { Kupi (lik, 2, 5); }
	public void Kupljen30 (int lik) { Kupi (lik, 3, 0); }
	public void Kupljen31 (int lik) { Kupi (lik, 3, 1); }
	public void Kupljen32 (int lik) { Kupi (lik, 3, 2); }
	public void Kupljen33 (int lik) { Kupi (lik, 3, 3); }
	public void Kupljen34 (int lik) { Kupi (lik, 3, 4); }
	public void Kupljen35 (int lik) { Kupi (lik, 3, 5); }
	public void Kupljen40 (int lik) { Kupi (lik, 4, 0); }
	public void Kupljen41 (int lik) { Kupi (lik, 4, 1); }
	public void Kupljen42 (int lik) { Kupi (lik, 4, 2); }
	public void Kupljen43 (int lik) { Kupi (lik, 4, 3); }
	public void Kupljen44 (int lik) { Kupi (lik, 4, 4); }
	public void Kupljen45 (int lik) { Kupi (lik, 4, 5); }
	public void Kupljen50 (int lik) { Kupi (lik, 5, 0); }
	public void Kupljen51 (int lik) { Kupi (lik, 5, 1); }
	public void Kupljen52 (int lik) { Kupi (lik, 5, 2); }
	public void Kupljen53 (int lik) { Kupi (lik, 5, 3); }
	public void Kupljen54 (int lik) { Kupi (lik, 5, 4); }
	public void Kupljen55 (int lik) { Kupi (lik, 5, 5); }
	public void Kupljen60 (int lik) { Kupi (lik, 6, 0); }
	public void Kupljen61 (int lik) { Kupi (lik, 6, 1); }
	public void Kupljen62 (int lik) { Kupi (lik, 6, 2); }
	public void Kupljen63 (int lik) { Kupi (lik, 6, 3); }
	public void Kupljen64 (int lik) { Kupi (lik, 6, 4); }
	public void Kupljen65 (int lik) { Kupi (lik, 6, 5); }
	public void Kupljen70 (int lik) { Kupi (lik, 7, 0); }
	public void Kupljen71 (int lik) { Kupi (lik, 7, 1); }
	public void Kupljen72 (int lik) { Kupi (lik, 7, 2); }
	public void Kupljen73 (int lik) { Kupi (lik, 7, 3); }
	public void Kupljen74 (int lik) { Kupi (lik, 7, 4); }
	public void Kupljen75 (int lik) { Kupi (lik, 7, 5); }
	public void Kupljen80 (int lik) { Kupi (lik, 8, 0); }
	public void Kupljen81 (int lik) { Kupi (lik, 8, 1); }
	public void Kupljen82 (int lik) { Kupi (lik, 8, 2); }
	public void Kupljen83 (int lik) { Kupi (lik, 8, 3); }
	public void Kupljen84 (int lik) { Kupi (lik, 8, 4); }
	public void Kupljen85 (int lik) { Kupi (lik, 8, 5); }
	public void Kupljen90 (int lik) { Kupi (lik, 9, 0); }
	public void Kupljen91 (int lik) { Kupi (lik, 9, 1); }
	public void Kupljen92 (int lik) { Kupi (lik, 9, 2); }
	public void Kupljen93 (int lik) { Kupi (lik, 9, 3); }
	public void Kupljen94 (int lik) { Kupi (lik, 9, 4); }
	public void Kupljen95 (int lik) { Kupi (lik, 9, 5); }
	/// <summary>
	/// From row 10 the names gain a digit: Kupljen100 is row 10, element 0, and Kupljen135 is row
	/// 13, element 5. The last digit is always the element.
	/// </summary>
	public void Kupljen100 (int lik) { Kupi (lik, 10, 0); }
	public void Kupljen101 (int lik) { Kupi (lik, 10, 1); }
	public void Kupljen102 (int lik) { Kupi (lik, 10, 2); }
	public void Kupljen103 (int lik) { Kupi (lik, 10, 3); }
	public void Kupljen104 (int lik) { Kupi (lik, 10, 4); }
	public void Kupljen105 (int lik) { Kupi (lik, 10, 5); }
	public void Kupljen110 (int lik) { Kupi (lik, 11, 0); }
	public void Kupljen111 (int lik) { Kupi (lik, 11, 1); }
	public void Kupljen112 (int lik) { Kupi (lik, 11, 2); }
	public void Kupljen113 (int lik) { Kupi (lik, 11, 3); }
	public void Kupljen114 (int lik) { Kupi (lik, 11, 4); }
	public void Kupljen115 (int lik) { Kupi (lik, 11, 5); }
	public void Kupljen120 (int lik) { Kupi (lik, 12, 0); }
	public void Kupljen121 (int lik) { Kupi (lik, 12, 1); }
	public void Kupljen122 (int lik) { Kupi (lik, 12, 2); }
	public void Kupljen123 (int lik) { Kupi (lik, 12, 3); }
	public void Kupljen124 (int lik) { Kupi (lik, 12, 4); }
	public void Kupljen125 (int lik) { Kupi (lik, 12, 5); }
	public void Kupljen130 (int lik) { Kupi (lik, 13, 0); }
	public void Kupljen131 (int lik) { Kupi (lik, 13, 1); }
	public void Kupljen132 (int lik) { Kupi (lik, 13, 2); }
	public void Kupljen133 (int lik) { Kupi (lik, 13, 3); }
	public void Kupljen134 (int lik) { Kupi (lik, 13, 4); }
	public void Kupljen135 (int lik) { Kupi (lik, 13, 5); }

	/// <summary>
	/// Loads the owned items of character lik and shows the lock overlay of each element button
	/// of the current category that is on ButtonManager.lockedItems and not owned.
	/// </summary>
	public void CheckIsUnlock (int lik)
	{
		// All 14 x 6 entries are reloaded, and a key never written reads as 0, meaning not owned.
		// No entry of the previously loaded character survives.
		for (int red = 0; red < 14; red++)
		{
			for (int elem = 0; elem < 6; elem++)
			{
				tabel [red, elem] = PlayerPrefs.GetInt (Kljuc (lik, red, elem), 0);
			}
		}
		int komad = ButtonManager.komadOdece;
		for (int elem = 0; elem < 6; elem++)
		{
			// Same key as ButtonManager.DaLiNijeNaSpisakuZakljucanih: character + category + button.
			string dugme = komad < 7 ? "dugmeElem" + (elem + 1) : "elem" + (elem + 1) + "_m";
			// An element is locked only when lockedItems lists it and its tabel entry is not 1, so
			// a bought element stays unlocked even while listed.
			bool zakljucan = ButtonManager.lockedItems.Contains (lik.ToString () + komad.ToString () + dugme) && tabel [komad, elem] != 1;
			ButtonManager.Instance.zakljucani [elem].SetActive (zakljucan);
		}
	}

	/// <summary>
	/// Hides every overlay without touching tabel or PlayerPrefs, so the next CheckIsUnlock can
	/// show them again.
	/// </summary>
	public void RemoveLocks ()
	{
		foreach (GameObject katanac in ButtonManager.Instance.zakljucani)
		{
			katanac.SetActive (false);
		}
	}

	/// <summary>
	/// The overlay is picked by element index alone, because zakljucani has one entry per element
	/// button, shared by all rows.
	/// </summary>
	void Kupi (int lik, int red, int elem)
	{
		tabel [red, elem] = 1;
		PlayerPrefs.SetInt (Kljuc (lik, red, elem), 1);
		ButtonManager.Instance.zakljucani [elem].SetActive (false);
	}

	string Kljuc (int lik, int red, int elem)
	{
		// Character 2, row 9, element 3 gives "Kupljen_2_9_3". The underscores keep character 1,
		// row 13 apart from character 11, row 3.
		return "Kupljen_" + lik + "_" + red + "_" + elem;
	}
}

using UnityEngine;

/// <summary>
/// Clothing of one character: delovi holds the character's part per category 0..6, elementi the
/// sprite of element e (1..10) of category k at k*10 + e-1, and oznake the "chosen" marks of the
/// six element buttons.
/// </summary>
public class MenjajTeksturu : MonoBehaviour {

	public SpriteRenderer[] delovi;
	public Sprite[] elementi;
	public GameObject[] oznake;

	/// <summary>
	/// Puts element elem of category komad on the character; unless shuffling, its button is
	/// marked chosen.
	/// </summary>
	public void PromeniOdecu (int lik, int komad, int elem, bool shuffle)
	{
		delovi [komad].sprite = elementi [komad * 10 + elem - 1];
		if (!shuffle)
		{
			ResetButtons (elem - 1);
		}
	}

	/// <summary>
	/// Marks element button n (from 0) chosen and the others not; a number past the last button
	/// leaves none marked.
	/// </summary>
	public void ResetButtons (int n)
	{
		for (int i = 0; i < oznake.Length; i++)
		{
			oznake [i].SetActive (i == n);
		}
	}

	/// <summary>
	/// Marks background button slot (0..5) chosen.
	/// </summary>
	public void SetClickBack (int slot)
	{
		ResetButtons (slot);
	}
}

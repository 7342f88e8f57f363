using UnityEngine;

/// <summary>
/// Make-up of one character: delovi holds the character's make-up part per part 0..6, elementi
/// the sprite of element e (1..10) of part d at d*10 + e-1, and oznake the "chosen" marks of the
/// six element buttons.
/// </summary>
public class MakeUpTeksture : MonoBehaviour {

	public SpriteRenderer[] delovi;
	public Sprite[] elementi;
	public GameObject[] oznake;

	/// <summary>
	/// Puts element elem of make-up part deo on the character; unless shuffling, its button is
	/// marked chosen.
	/// </summary>
	public void MakeUp (int lik, int deo, int elem, bool shuffle)
	{
		delovi [deo].sprite = elementi [deo * 10 + elem - 1];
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
}

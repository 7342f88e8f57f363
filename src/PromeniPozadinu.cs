using UnityEngine;

/// <summary>
/// The six backgrounds of the dress-up scene; exactly one of them is shown.
/// </summary>
public class PromeniPozadinu : MonoBehaviour {

	public GameObject[] pozadine;

	// Index of the shown background. It starts before the first, so the first Promeni(false)
	// shows background 1.
	private int trenutna = -1;

	/// <summary>
	/// false shows the next background in turn, true a random one.
	/// </summary>
	public void Promeni (bool shuffle)
	{
		if (shuffle)
		{
			Prikazi (UnityEngine.Random.Range (0, 6));
		}
		else
		{
			Prikazi ((trenutna + 1) % 6);
		}
	}

	/// <summary>
	/// Shows background n, 1..6.
	/// </summary>
	public void SetBackground (int n)
	{
		Prikazi (n - 1);
	}

	void Prikazi (int index)
	{
		trenutna = index;
		for (int i = 0; i < pozadine.Length; i++)
		{
			pozadine [i].SetActive (i == index);
		}
	}
}

using UnityEngine;

/// <summary>
/// Holds the four character roots of the dress-up scene (Scena1..Scena4). They stay inactive
/// until ButtonManager.Start shows the chosen one.
/// </summary>
public class Glavna : MonoBehaviour {

	public GameObject scena1;
	public GameObject scena2;
	public GameObject scena3;
	public GameObject scena4;

	public GameObject GetScena1 ()
	{
		return scena1;
	}

	public GameObject GetScena2 ()
	{
		return scena2;
	}

	public GameObject GetScena3 ()
	{
		return scena3;
	}

	public GameObject GetScena4 ()
	{
		return scena4;
	}
}

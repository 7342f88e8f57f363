using UnityEngine;

/// <summary>
/// Sounds of the main menu: the click and the introduction of each of the four characters
/// (predstavljanje, the AudioSources on Characters/Holder/ScrollRect/Holder/Button1..4). The
/// voices stay silent while the setting "sound" is 0.
/// </summary>
public class Sound : MonoBehaviour {

	public AudioSource klik;
	public AudioSource[] predstavljanje;

	public void PlayClickSound ()
	{
		klik.Play ();
	}

	public void PlayIntroduceDinah ()
	{
		Predstavi (0);
	}

	public void PlayIntroduceAria ()
	{
		Predstavi (1);
	}

	public void PlayIntroducePhilip ()
	{
		Predstavi (2);
	}

	public void PlayIntroduceCharacter4 ()
	{
		Predstavi (3);
	}

	public void StopIntroduceCharacter1 ()
	{
		predstavljanje [0].Stop ();
	}

	public void StopIntroduceCharacter2 ()
	{
		predstavljanje [1].Stop ();
	}

	public void StopIntroduceCharacter3 ()
	{
		predstavljanje [2].Stop ();
	}

	public void StopIntroduceCharacter4 ()
	{
		predstavljanje [3].Stop ();
	}

	void Predstavi (int lik)
	{
		if (PlayerPrefs.GetInt ("sound", 1) != 0)
		{
			predstavljanje [lik].Play ();
		}
	}
}

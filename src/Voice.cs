using UnityEngine;

/// <summary>
/// Sounds of the dress-up scene: the click, the dress-up and camera sounds, and the voices of the
/// four characters (price, the AudioSources on Scena1/Character1 .. Scena4/Character4). Nothing
/// plays while the setting "sound" is 0.
/// </summary>
public class Voice : MonoBehaviour {

	public AudioSource klik;
	public AudioSource postaviOdecu;
	public AudioSource kamera;
	public AudioSource[] price;

	public void PlaySoundKlik ()
	{
		Pusti (klik);
	}

	public void PlayPostaviOdecu ()
	{
		Pusti (postaviOdecu);
	}

	public void PlaySoundKamera ()
	{
		Pusti (kamera);
	}

	public void DinahPrica ()
	{
		Pusti (price [0]);
	}

	public void AriaPrica ()
	{
		Pusti (price [1]);
	}

	public void PhilipPrica ()
	{
		Pusti (price [2]);
	}

	public void Character4Prica ()
	{
		Pusti (price [3]);
	}

	void Pusti (AudioSource zvuk)
	{
		if (PlayerPrefs.GetInt ("sound", 1) != 0)
		{
			zvuk.Play ();
		}
	}
}

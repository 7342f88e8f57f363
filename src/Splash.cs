/*
 * Scales the splash image to the camera aspect, counts launches in PlayerPrefs, and after two
 * seconds loads the scene named in the static NextLevel.
 */
using UnityEngine;
using System.Collections;

public class Splash :MonoBehaviour {

	public GameObject ucitajSaServera;
	public static string NextLevel = string.Empty;
	int brUlaza;

	void OnEnable()
	{
		Debug.Log ("Splash");
		GameObject go = GameObject.Find ("Splash");
		float aspect = Camera.main.aspect;

			// The checks run in order, so later ones override earlier ones: an aspect of 0.75
			// passes both of the first two and ends at 0.7. Aspects from 0.6 to 0.63 keep the
			// scene scale.
			if(aspect>0.63)
			{
				go.transform.localScale = new Vector3(0.62f,0.62f,1f);
			}
			if(aspect>0.7)
			{
				go.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			}
			if(aspect<0.6)
			{
				go.transform.localScale = new Vector3(0.52f,0.52f,1f);
			}

	}
	void Start () 
	{

		AD_tools2.aktivan_deo_igre = "splash";
		PlayerPrefs.SetString ("PrviUlazReklama","Yes");
		// Only in the Splash scene is the launch counter raised and NextLevel forced; elsewhere
		// NextLevel keeps whatever value was set beforehand.
		if (Application.loadedLevelName == "Splash")
		{
			brUlaza = PlayerPrefs.GetInt ("brUlaza",0);
			brUlaza = brUlaza + 1;
			PlayerPrefs.SetInt ("brUlaza",brUlaza);
			NextLevel = "ScenaMain";
		}
		StartCoroutine (LoadScene ());
	}
	IEnumerator LoadScene()
	{
		yield return new WaitForSeconds (2f);
		Debug.Log (NextLevel);
		Application.LoadLevel (NextLevel);
	}

	public void Lokalizacija (string jezik)
	{
		PlayerPrefs.SetString ("jezik", jezik);
	}
}

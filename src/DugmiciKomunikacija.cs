using UnityEngine;

// Reports each tap to the analytics service. The service is not here, so each event is only
// printed, as its scene and button.

/// <summary>
/// Receives "ButtonClick" with a "Scene***button" string, such as "Scenaplay***dugmeElem1".
/// </summary>
public class DugmiciKomunikacija : MonoBehaviour {

	public void ButtonClick (string dogadjaj)
	{
		string[] delovi = dogadjaj.Split (new string[] { "***" }, System.StringSplitOptions.None);
		string dugme = delovi.Length > 1 ? delovi [1] : string.Empty;
		Debug.Log ("Analytics: scene " + delovi [0] + ", button " + dugme);
	}
}

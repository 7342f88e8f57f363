/*
 * Static ad flags and strings shared across scenes: Splash writes aktivan_deo_igre, and
 * ZadnjiEkran ignores button releases while reklamaUToku is true. Start and showInterstitial do
 * nothing.
 */
using UnityEngine;

public class AD_tools2 : MonoBehaviour {

	public GameObject videoZone;

	public static bool prikazan_splash_intetstitial;
	public static string admob_ulaz = string.Empty;
	public static string pozicija_za_reklamu = string.Empty;
	/// <summary>
	/// Starts as "splash", and Splash.Start assigns the same value again when that screen runs.
	/// </summary>
	public static string aktivan_deo_igre = "splash";

	public static 	bool adc_init;
	public static bool reklamaUToku;
	private static string p_adc_reward_video = string.Empty;
	public string appVersion = "1.0";
	public static string adc_adAppId = string.Empty;
	public string appId = string.Empty;
	public static string adc_adUnitId = string.Empty;
	public string zoneId = string.Empty;
	public int currencyAmount;
	private string gameID = "YOUR_GAME_ID";
	public static bool isBannerLoaded = false;


	void Start () {
	}
	public static void showInterstitial(string lokacija)
	{ 
	}
}

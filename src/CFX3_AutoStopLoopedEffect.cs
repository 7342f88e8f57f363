/*
 * Counts down effectDuration seconds from each enable, then stops the particle system and its
 * children and disables a CFX3_Demo_Translate on the same object if one is there.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;
	private float d;

	void OnEnable()
	{
		d = effectDuration;
	}

	void Update()
	{
		if (d > 0) 
		{
			d -= Time.deltaTime;
			if (d <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);
				CFX3_Demo_Translate t = gameObject.GetComponent<CFX3_Demo_Translate>();
				if (t != null)
					t.enabled = false;
			}
		}
	}
}

// Stands in for CFX3_Demo_Translate, the Cartoon FX demo script that moves an effect, which no
// registry serves. Its only user here, CFX3_AutoStopLoopedEffect, turns it off through `enabled`
// when the effect stops.
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
	public float speed = 30f;
	public Vector3 direction = Vector3.forward;

	void Update()
	{
		transform.position = transform.position + direction * (speed * Time.deltaTime);
	}
}

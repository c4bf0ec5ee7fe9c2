/*
 * Stops a looping particle effect and halts its movement once a countdown, restarted on each
 * enable, reaches zero.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour {

	public float effectDuration = 2.5f; // Stop looping after X seconds

	float d;
	void OnEnable() {
		d = effectDuration;
	}

	void Update(){
		// The positive guard makes the stop fire once per enable, e.g. 2.5 s after enabling.
		if (d > 0) {
			d -= Time.deltaTime;

			if( d <= 0f ){
				GetComponent<ParticleSystem>().Stop( true );
				CFX_Demo_Translate translate = this.gameObject.GetComponent<CFX_Demo_Translate>();
				if( translate != null ){
                    translate.enabled = false;
                }
            }
		}	
	}
}

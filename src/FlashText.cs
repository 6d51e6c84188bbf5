/*
 * Blinks a GUI texture by keeping it on for onDuration seconds and off for offDuration seconds,
 * resetting one timer at each switch.
 */
using UnityEngine;

public class FlashText : MonoBehaviour {

	public GUITexture image;
	public float onDuration = 0.5f;
	public float offDuration = 0.25f;
	float timer;

	void Update () {
	
		timer += Time.deltaTime;

		if (image.enabled) {
			if (timer >= onDuration) {
					image.enabled = false;
					timer = 0;
			}
		} else {
			if (timer >= offDuration) {
				image.enabled = true;
				timer = 0;
			}
		}
	}

}

using UnityEngine;

public class PressSpaceToLoadGame : MonoBehaviour {

	public bool play_intro;

	// Update is called once per frame
	void Update () {
		// GetKeyDown fires once per press, so a held Space loads only once.
		if  (Input.GetKeyDown(KeyCode.Space)) {
			if (!play_intro)
				Application.LoadLevel("game");
			else
				Application.LoadLevel("intro");
		}

	}
}

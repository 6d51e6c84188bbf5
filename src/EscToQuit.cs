using UnityEngine;

public class EscToQuit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey fires on every frame the key is held, so holding Escape keeps requesting quit.
		if (Input.GetKey(KeyCode.Escape)) { // Quit the game when you press Escape
			Application.Quit();
		}
	}
}

/*
 * Runs a two-player button-mashing contest. While jiggling is true, each frame counts every
 * player's alternating key presses and swings both players' arms back and forth, reversing at
 * random intervals. When a count reaches mashWinCount, jiggling turns off and Update plays the
 * winner's animation: their main arm spins, then the loser's head rises. After again_delay seconds
 * it shows the playAgain texture. Start stores this component in the static Instance and hides
 * playAgain.
 */
using UnityEngine;

public class WiggleArms : MonoBehaviour {

	public static WiggleArms Instance;
	public GameObject p1_armMain, p1_armOther, p1_Head, p2_armMain, p2_armOther, p2_Head;
	public GUITexture playAgain;
	float again_timer;

	public bool jiggling = true;

	/// <summary>
	/// Radians per second
	/// </summary>
	public float rotSpeed = 2;
	int p1_dir = 1;
	float p1_timer;
	float p1Time = 0.5f;

	int p2_dir = 1;
	float p2_timer;
	float p2Time = 0.5f;

	public float p1ArmSpinTime = 0.8f;
	public float headFloatTime = 1.3f;
	public float headFlyspeed = 4;

	public int mashWinCount = 90;


	public bool p1Win;

	public bool p2Win;
	int p1_mash_count;
	int p2_mash_count;

	/// <summary>
	/// Starting true means player 1's first counted press must be X, then Z, X and so on; pressing
	/// the same key twice counts once.
	/// </summary>
	bool p1_prevZ = true;
	bool p2_prevN = true;

	public float again_delay = 2;

	void Start() {
		Instance = this;
		playAgain.enabled = false;
	}

	void Update() {
		if (jiggling) {
			GetInput();
			Wiggle();
		} else {

			if (p1Win) {
				p1WinAnim();
			} else if (p2Win) {
				p2WinAnim();
			}

			again_timer += Time.deltaTime;

			if (again_timer >= again_delay) {
					if(!playAgain.enabled) {
						playAgain.enabled = true;

				}
			}
		}
	}

	void GetInput() {
		if (Input.GetKeyDown(KeyCode.Z) && !p1_prevZ) {
			p1_mash_count++;
			p1_prevZ = true;
		} else if (Input.GetKeyDown(KeyCode.X) && p1_prevZ) {
			p1_mash_count++;
			p1_prevZ = false;
		}

		if (Input.GetKeyDown(KeyCode.N) && !p2_prevN) {
			p2_mash_count++;
			p2_prevN = true;
		} else if (Input.GetKeyDown(KeyCode.M) && p2_prevN) {
			p2_mash_count++;
			p2_prevN = false;
		}


		if (p2_mash_count >= mashWinCount) {
			p2Win = true;
			jiggling = false;
		}

		// Player 1 is checked last, so a same-frame tie sets both flags, and Update plays only
		// p1WinAnim because it tests p1Win first.
		if (p1_mash_count >= mashWinCount) {
			p1Win = true;
			jiggling = false;
		}
			
	}

	float winAnimTimer;

	void p1WinAnim() {
		winAnimTimer += Time.deltaTime;

		// One timer drives both phases: with the defaults the arm spins until 0.8 s, the head
		// rises from 0.8 s to 1.3 s, then nothing moves.
		if (winAnimTimer < p1ArmSpinTime) {
			rotSpeed = 25;
			p1_armMain.transform.RotateAroundLocal(-p1_armMain.transform.up, rotSpeed * Time.deltaTime);

		} else if (winAnimTimer < headFloatTime) {

			p2_Head.transform.Translate(p2_Head.transform.up * headFlyspeed * Time.deltaTime);
		}
	}

	void p2WinAnim() {
		winAnimTimer += Time.deltaTime;
		
		if (winAnimTimer < p1ArmSpinTime) {
			rotSpeed = 25;

			p2_armMain.transform.RotateAroundLocal(p2_armMain.transform.up, rotSpeed * Time.deltaTime);
		
		} else if (winAnimTimer < headFloatTime) {
			
			p1_Head.transform.Translate(p1_Head.transform.up * headFlyspeed * Time.deltaTime);
		}
	}

	void Wiggle() {

		p1_timer += Time.deltaTime;

		// Each reversal picks a new swing length between 0.1 and 0.4 s; the first swing lasts 0.5
		// s.
		if (p1_timer >= p1Time) {
			p1Time = Random.Range(0.1f, 0.4f);
			p1_timer = 0;
			p1_dir = -p1_dir;
		}

		p1_armMain.transform.RotateAroundLocal(  p1_armMain.transform.up * p1_dir, rotSpeed * Time.deltaTime);
		// The other arm turns opposite to the main arm.
		p1_armOther.transform.RotateAroundLocal(  p1_armOther.transform.up * -p1_dir, rotSpeed * Time.deltaTime);


		p2_timer += Time.deltaTime;

		if (p2_timer >= p2Time) {
			p2Time = Random.Range(0.1f, 0.4f);
			p2_timer = 0;
			p2_dir = -p2_dir;
		}

		p2_armMain.transform.RotateAroundLocal(  p2_armMain.transform.up * p2_dir, rotSpeed * Time.deltaTime);
		p2_armOther.transform.RotateAroundLocal(  p2_armOther.transform.up * -p2_dir, rotSpeed * Time.deltaTime);

	}
}

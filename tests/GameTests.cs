/*
 * Drives the game through Program the way Main does, so that every frame lasts 0.1 s and carries
 * the keys held in it. Most tests load the title and press Space to reach the game scene, then
 * move it on with Mash for alternating keys or Frames for idle frames. Finale checks the ending
 * that both a clear win and a tie lead to. Program and Application keep their state in static
 * fields, so objects and flags outlive a single test.
 */
using System.Numerics;
using UnityEngine;
using Xunit;

public class GameTests {

	static WiggleArms StartGame () {
		Program.LoadScene("title");
		Program.Frame(KeyCode.Space);
		return Program.duel;
	}

	// Odd frames press each player's first key, even frames the second.
	static void Mash (int frames, KeyCode p1Odd, KeyCode p1Even, KeyCode p2Odd, KeyCode p2Even) {
		for (int i = 1; i <= frames; i++) {
			// Frame 1 is odd, so a 90-frame run gives 45 presses of each key; passing one key
			// twice makes that player hold it.
			Program.Frame(i % 2 == 1 ? p1Odd : p1Even, i % 2 == 1 ? p2Odd : p2Even);
		}
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Program.Frame();
		}
	}

	[Fact]
	public void EscapeQuits () {
		StartGame();
		Program.Frame(KeyCode.Escape);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void PromptBlinks () {
		Program.LoadScene("title");
		string seen = "";
		for (int i = 0; i < 13; i++) {
			Program.Frame();
			seen += Program.prompt.image.enabled ? 1 : 0;
		}
		// One digit per 0.1 s frame: visible for 0.4 s, hidden for 0.3 s, visible for 0.5 s, then
		// hidden again.
		Assert.Equal("1111000111110", seen);
	}

	[Fact]
	public void SpaceLoadsGameOrIntro () {
		StartGame();
		Assert.Equal("game", Program.sceneName);
		Program.LoadScene("title");
		Program.start.play_intro = true;
		Program.Frame(KeyCode.Space);
		Assert.Equal("intro", Program.sceneName);
	}

	[Fact]
	public void ArmsSwingUntilTheNinetiethAlternatePress () {
		WiggleArms duel = StartGame();
		Frames(4);
		float p1 = duel.p1_armMain.transform.rotation.Y, p2 = duel.p2_armOther.transform.rotation.Y;
		Frames(1);
		Assert.True(p1 > duel.p1_armMain.transform.rotation.Y && p1 > 0 && p2 < duel.p2_armOther.transform.rotation.Y && p2 < 0);
		// Player two holds M throughout and never wins, while player one's alternation wins on
		// frame 90, not 89.
		Mash(89, KeyCode.X, KeyCode.Z, KeyCode.M, KeyCode.M);
		Assert.False(duel.p1Win);
		Program.Frame(KeyCode.Z, KeyCode.M);
		Assert.True(duel.p1Win && !duel.p2Win && !duel.jiggling);
	}

	[Fact]
	public void WinnerSpinsLoserLosesHeadThenPlayAgainShows () {
		WiggleArms duel = StartGame();
		Mash(90, KeyCode.X, KeyCode.X, KeyCode.M, KeyCode.N);
		Assert.True(duel.p2Win && !duel.p1Win);
		Finale(duel.p2_armMain, duel.p1_armMain, duel.p1_Head, duel.p2_Head);
		// Nineteen frames after the win the loser's head sits at height 2 and the button is still
		// hidden; by frame 21 it shows.
		Frames(6);
		Assert.Equal(2, duel.p1_Head.transform.position.Y, 3);
		Assert.False(duel.playAgain.enabled);
		Frames(2);
		Assert.True(duel.playAgain.enabled);
	}

	[Fact]
	public void TieSetsBothFlagsAndPlaysPlayerOnesFinale () {
		WiggleArms duel = StartGame();
		Mash(90, KeyCode.X, KeyCode.Z, KeyCode.M, KeyCode.N);
		Assert.True(duel.p1Win && duel.p2Win);
		Finale(duel.p1_armMain, duel.p2_armMain, duel.p2_Head, duel.p1_Head);
	}

	// The winner's arm spins, the loser's stands, then only the loser's head rises.
	static void Finale (GameObject winnerArm, GameObject loserArm, GameObject loserHead, GameObject winnerHead) {
		Quaternion spun = winnerArm.transform.rotation, still = loserArm.transform.rotation;
		Frames(1);
		// A dot product below 0.9 shows that the winner's arm turned within this one frame, while
		// the loser's arm must stay exactly as it was.
		Assert.True(Quaternion.Dot(spun, winnerArm.transform.rotation) < 0.9f);
		Assert.Equal(still, loserArm.transform.rotation);
		Frames(12);
		Assert.True(loserHead.transform.position.Y > 1);
		Assert.Equal(Vector3.Zero, winnerHead.transform.position);
	}
}

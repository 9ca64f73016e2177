/*
 * Checks the game end to end through the console program's command language: each test plays
 * touches, held-key frames and animation events, then asserts on positions, scales, sorting
 * orders, chapter and layer numbers, animator flags and which objects are active. xUnit makes a
 * new instance per test, so the field initialiser rebuilds the whole world each time. The helper
 * properties look the controllers up in the current world on each use.
 */
using UnityEngine;
using Xunit;

// The stand-in's world is one static scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from the world the program starts with and plays typed commands.</summary>
public class JobTests {
	readonly oyunKontrol game = Program.Build ();
	Kontrol baba => game.Baba.GetComponent<Kontrol> ();
	Kontrol cocuk => game.Cocuk.GetComponent<Kontrol> ();
	sahneKontrol chapter1 => game.SK [1];

	static void Do (params string[] commands) {
		foreach (var c in commands) {
			Program.Command (c);
		}
	}

	[Fact]
	public void FatherWalksAndFacesTheArrow () {
		Do ("10 LeftArrow");
		Assert.True (game.Baba.transform.position.x < -3f);
		// Facing left reads as scale x 1 and facing right as -1.
		Assert.Equal (1f, game.Baba.transform.localScale.x);
		Assert.True (baba.anim.GetBool ("Yürü"));
		// One frame with no keys is the release frame that ends the walk.
		Do ("1");
		Assert.True (baba.anim.GetBool ("Normal"));
		Assert.False (baba.anim.GetBool ("Yürü"));
		Do ("1 RightArrow");
		Assert.Equal (-1f, game.Baba.transform.localScale.x);
		// Released in a frame with no physics step: the next step still ends the walk.
		Engine.fixedSteps = 0;
		Do ("1");
		Engine.fixedSteps = 1;
		Do ("1");
		Assert.False (baba.anim.GetBool ("Yürü"));
	}

	[Fact]
	public void ChildWalksAndFacesTheKey () {
		Do ("10 A");
		Assert.True (game.Cocuk.transform.position.x < 3f);
		Assert.Equal (-1f, game.Cocuk.transform.localScale.x);
		Do ("1 D");
		Assert.Equal (1f, game.Cocuk.transform.localScale.x);
	}

	[Fact]
	public void CrossingBackwardGoesOneLayerBack () {
		// A single frame of UpArrow inside the crossing, then leaving it, is not enough: the
		// father still rises but stays on layer 0 with order 10.
		Do ("Baba + Arkaya1", "1 UpArrow", "Baba - Arkaya1", "100 UpArrow");
		Assert.Equal (0, chapter1.suAnda);
		Assert.Equal (10, baba.renderer.sortingOrder);
		Assert.True (game.Baba.transform.position.y > 0f);
		Do ("Baba + Arkaya1", "1 UpArrow");
		// Holding UpArrow inside the crossing gives order 8 after one frame; finishing the cross
		// gives layer 1, scale 0.8 (chapter 1's 0.8/1) and order 6 (zInd[1]).
		Assert.Equal (8, baba.renderer.sortingOrder);
		Do ("100 UpArrow");
		Assert.Equal (1, chapter1.suAnda);
		Assert.Equal (0.8f, game.Baba.transform.localScale.x);
		Assert.Equal (6, baba.renderer.sortingOrder);
		// Find sees active objects only, so null means the front half was hidden and the back half
		// shown.
		Assert.Null (GameObject.Find ("Arkaya1"));
		Assert.NotNull (GameObject.Find ("Arkaya1b"));
		Assert.False (baba.GITTI);
		Do ("Baba + Arkaya2", "150 UpArrow");
		Assert.Equal (2, chapter1.suAnda);
		Assert.True (baba.GITTI);
	}

	[Fact]
	public void CrossingForwardAfterGittiMakesColliderOneATrigger () {
		// The child uses W and S: up through both crossings to layer 2, then back through Arkaya2b
		// to layer 1, which makes collider 1 a trigger and shows Arkaya2 again.
		Do ("Cocuk + Arkaya1", "100 W", "Cocuk + Arkaya2", "150 W", "Cocuk + Arkaya2b", "150 S");
		Assert.Equal (1, chapter1.suAnda);
		Assert.Equal (0.8f, game.Cocuk.transform.localScale.x);
		Assert.Equal (6, cocuk.renderer.sortingOrder);
		Assert.True (chapter1.tumCol [1].isTrigger);
		Assert.NotNull (GameObject.Find ("Arkaya2"));
	}

	[Fact]
	public void SolAltTakesBothToChapterTwo () {
		Do ("Baba + Sol Alt");
		Assert.Equal (2, baba.SAHNE);
		Assert.Equal (2, game.SAHNE);
		// sahne2yer[5] is (-8, 0, 9.2).
		Assert.Equal (baba.sahne2yer [5], game.Baba.transform.position);
		Assert.Equal (new Vector3 (11.8f, 21f, 9.2f), game.Cocuk.transform.position);
		Assert.True (game.anim.enabled);
		Assert.Equal (2f, game.anim.speed);
		Assert.True (game.anim.GetBool ("ileri"));
		// Chapter 2's trigger collider is index 0, since Build marks c == s - 2.
		Assert.True (game.SK [2].tumCol [0].isTrigger);
		// 0.5 is chapter 2's layer-0 scale, 1/2.
		Assert.Equal (0.5f, game.Cocuk.transform.localScale.x);
	}

	[Fact]
	public void ChapterTwoPathsLeadToChapterThree () {
		Do ("Baba + Sol Alt", "1", "Baba + Sol Alt");
		Assert.True (baba.sahne2yol [0].activeSelf);
		Assert.Equal (baba.sahne2yer [0], game.Baba.transform.position);
		Do ("1", "Baba + Sol Alt");
		Assert.Equal (1, game.SK [2].suAnda);
		Assert.True (baba.sahne2yol [1].activeSelf);
		Do ("Baba + Sağ Üst");
		Assert.Equal (2, game.SK [2].suAnda);
		Assert.True (baba.sahne2yol [2].activeSelf);
		// A second touch on Sağ Üst, then Sol Alt, resets to layer 0, hides both later paths and
		// places the father at sahne2yer[3], (-4, 1, 9.2).
		Do ("Baba + Sağ Üst", "Baba + Sol Alt");
		Assert.Equal (0, game.SK [2].suAnda);
		Assert.False (baba.sahne2yol [1].activeSelf);
		Assert.False (baba.sahne2yol [2].activeSelf);
		Assert.Equal (baba.sahne2yer [3], game.Baba.transform.position);
		Do ("5 LeftArrow", "Baba + Sol Üst");
		Assert.Equal (3, baba.SAHNE);
		Assert.Equal (3, game.SAHNE);
	}

	[Fact]
	public void WindmillTurnsWithEAfterDegirmen1UntilZPassesPointFour () {
		Do ("100 E");
		Assert.Equal (0f, baba.DK.transform.rotation.z);
		Do ("Cocuk + degirmen1", "100 E");
		Assert.True (chapter1.tumCol [4].isTrigger);
		// The z component of a rotation about z is sin(angle/2), so 0.4 is about 47 degrees.
		Assert.InRange (baba.DK.transform.rotation.z, 0.4f, 0.41f);
	}

	[Fact]
	public void BeamHidesItsParentAndPutsOutItsSun () {
		Do ("Degirmen + Isin0");
		Assert.False (baba.DK.isinParent [0].activeSelf);
		// Beam 0 puts out suns 0 and 3; beam 1 puts out only sun 1.
		Assert.True (baba.DK.gun [0].anim.GetBool ("Sön"));
		Assert.True (baba.DK.gun [3].anim.GetBool ("Sön"));
		Do ("Degirmen + Isin1");
		Assert.True (baba.DK.gun [1].anim.GetBool ("Sön"));
		Assert.False (baba.DK.gun [2].anim.GetBool ("Sön"));
	}

	[Fact]
	public void AnimDisSwitchesTheSunOff () {
		// Plays the animation event by name, as the Animator would.
		Do ("Gun2 ! animDis");
		Assert.False (baba.DK.gun [2].anim.enabled);
		Assert.False (baba.DK.gun [2].collider2D.enabled);
	}

	[Fact]
	public void OKeyGoesOnAndPlacesTheFigures () {
		Do ("1 O");
		Assert.Equal (2, game.SAHNE);
		Assert.Equal (new Vector3 (11.8f, 21f, 9.2f), game.Cocuk.transform.position);
		// The keyless frame between presses is needed: without it O stays held and reads as no new
		// press.
		Do ("1", "1 O");
		Assert.Equal (new Vector3 (0.97f, -1.42f, 9.2f), game.Baba.transform.position);
		Do ("1", "1 O");
		// Chapter 4 switches the music to ses2 and hides the father.
		Assert.True (game.ses2.isPlaying);
		Assert.False (game.ses1.isPlaying);
		Assert.False (game.Baba.activeSelf);
		Assert.Equal (new Vector3 (-14.8f, -2.1f, 9.2f), game.Cocuk.transform.position);
		Do ("1", "1 O");
		Assert.Equal (5, game.SAHNE);
		Assert.True (game.ses1.isPlaying);
		Assert.False (game.Cocuk.activeSelf);
		// The father's own chapter stays 1 while the game's chapter advances with O.
		Assert.Equal (1, baba.SAHNE);
	}

	[Fact]
	public void PKeyGoesBack () {
		// Touching degirmen1 first makes collider 4 a trigger, so the last assert can see going
		// back clear it. Four O presses reach chapter 5, then P goes to 4.
		Do ("Cocuk + degirmen1", "1 O", "1", "1 O", "1", "1 O", "1", "1 O", "1", "1 P");
		Assert.Equal (4, game.SAHNE);
		Assert.False (game.anim.enabled);
		Assert.Equal (-2f, game.anim.speed);
		Assert.True (game.anim.GetBool ("geri"));
		Assert.Equal (9f, game.c.position.x);
		Assert.True (game.Cocuk.activeSelf);
		Assert.True (game.ses2.isPlaying);
		// 0.25 is chapter 4's layer-0 scale, 1/4.
		Assert.Equal (0.25f, game.Cocuk.transform.localScale.x);
		Do ("1", "1 P");
		Assert.True (game.Baba.activeSelf);
		// Going back from chapter 4 to 3 moves the camera from x 9 to 18.
		Assert.Equal (18f, game.c.position.x);
		Do ("1", "1 P", "1", "1 P");
		Assert.False (chapter1.tumCol [4].isTrigger);
	}

	// The branches the jobs rest on.
	[Fact]
	public void PAtChapterOneChangesNothing () {
		Do ("1 P");
		Assert.Equal (1, game.SAHNE);
		Assert.True (game.anim.enabled);
		Assert.Equal (0f, game.c.position.x);
	}

	[Fact]
	public void ChapterTwoHasNoVerticalWalkButSlopes () {
		// In chapter 2, up, down and left leave y at 0; only right walks down the slope.
		Do ("Baba + Sol Alt", "20 UpArrow", "20 DownArrow", "20 LeftArrow");
		Assert.Equal (0f, game.Baba.transform.position.y);
		Do ("20 RightArrow");
		Assert.True (game.Baba.transform.position.y < 0f);
	}

	[Fact]
	public void SolUstWhileMovingRightStaysInChapterTwo () {
		// Sol Üst while the last move was rightward does not advance, unlike the left move before
		// it in the earlier test.
		Do ("Baba + Sol Alt", "5 RightArrow", "Baba + Sol Üst");
		Assert.Equal (2, game.SAHNE);
		Assert.Equal (2, baba.SAHNE);
	}

	[Fact]
	public void BeamsComeBackAfterASecond () {
		// Build ran frame 1, so a one-second wait begun at the touch wakes at frame 1 + 1/0.02 =
		// 51: still hidden after 49 more frames, back after the 50th.
		Do ("Degirmen + Isin1", "49");
		Assert.Null (GameObject.Find ("Isin1"));
		Do ("1");
		Assert.NotNull (GameObject.Find ("Isin1"));
	}
}

/*
 * Builds a fixed world of five chapters, two figures, paired crossing triggers, a windmill with
 * beams and suns, and hidden paths. It then runs one frame, turns each input line into touches,
 * animation events or held-key frames, and prints the resulting state. Build resets the static
 * engine first, so every call gives a fresh world, and the tests rely on that. Command finds
 * objects by name through GameObject.Find, which sees active objects only, so naming a hidden
 * object gives null and the touch throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does Unity's part: builds the objects that a scene of the game holds, with inspector values of
/// its own, then plays typed commands from standard input and prints what they changed.
/// </summary>
public static class Program {
	/// <summary>
	/// Refilled by Build in the order Print lists it: the two figures, then the crossing pairs, the
	/// beams and the paths.
	/// </summary>
	static readonly List<GameObject> watched = new List<GameObject> ();

	public static void Main () {
		var game = Build ();
		Print (game);
		string line;
		// Print runs once before any input and again after each nonblank line, even when the
		// command threw; end of input ends the loop.
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line == "") {
				continue;
			}
			// A failing command, such as a touch that names an inactive object or a count that is
			// not a number, prints its message and play goes on.
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
			Print (game);
		}
	}

	/// <summary>A new world with the game's objects, after its first frame.</summary>
	public static oyunKontrol Build () {
		Engine.Begin ();
		watched.Clear ();
		// Index 0 stays null, so a chapter number indexes its controller directly.
		var sk = new sahneKontrol[6];
		for (int s = 1; s <= 5; s++) {
			sk [s] = new GameObject ("Sahne" + s).AddComponent<sahneKontrol> ();
			sk [s].Katman = new GameObject[3];
			for (int k = 0; k < 3; k++) {
				sk [s].Katman [k] = new GameObject ("Sahne" + s + " Katman" + k);
			}
			// Layers shrink with the chapter: chapter 2 gives 0.5, 0.4, 0.3, which is why a figure
			// entering it shows scale 0.5.
			sk [s].Scale = new [] { 1f / s, 0.8f / s, 0.6f / s };
			sk [s].zInd = new [] { 10, 6, 2 };
			sk [s].yKoor = new [] { -1f, -1f, -1f };
			sk [s].tumCol = new Collider2D[5];
			sk [s].trgCol = new bool[5];
			for (int c = 0; c < 5; c++) {
				// Marks collider s-2 as the chapter's trigger collider: none in chapter 1,
				// collider 0 in chapter 2, up to collider 3 in chapter 5. All colliders start
				// solid.
				sk [s].trgCol [c] = c == s - 2;
				sk [s].tumCol [c] = Collider ("Sahne" + s + " Col" + c, false);
			}
		}
		var game = new GameObject ("Oyun").AddComponent<oyunKontrol> ();
		var kamera = new GameObject ("Kamera");
		game.anim = kamera.AddComponent<Animator> ();
		game.c = kamera.transform;
		game.ses1 = game.gameObject.AddComponent<AudioSource> ();
		game.ses2 = game.gameObject.AddComponent<AudioSource> ();
		game.ses1.Play ();
		game.SK = sk;
		for (int g = 1; g <= 2; g++) {
			var a = Collider ("Arkaya" + g, true, "Gecis").gameObject.AddComponent<gecisKontrol> ();
			var b = Collider ("Arkaya" + g + "b", true, "Gecis").gameObject.AddComponent<gecisKontrol> ();
			a.diger = b.gameObject;
			b.diger = a.gameObject;
			// Only the first half of each crossing pair starts active, and each half points to the
			// other.
			b.gameObject.SetActive (false);
			watched.AddRange (new [] { a.gameObject, b.gameObject });
		}
		foreach (var name in new [] { "Sol Alt", "Sağ Üst", "Sol Üst", "degirmen1" }) {
			Collider (name, true);
		}
		var dk = Collider ("Degirmen", true).gameObject.AddComponent<degirmenKontrol> ();
		dk.isin = new Collider2D[3];
		dk.isinParent = new GameObject[3];
		dk.gun = new gunKontrol[4];
		for (int i = 0; i < 4; i++) {
			dk.gun [i] = Collider ("Gun" + i, true).gameObject.AddComponent<gunKontrol> ();
			dk.gun [i].anim = dk.gun [i].gameObject.AddComponent<Animator> ();
		}
		for (int i = 0; i < 3; i++) {
			dk.isin [i] = Collider ("Isin" + i, true);
			// Nothing is parented here: a beam's own object stands for its parent, so hiding it hides the beam.
			dk.isinParent [i] = dk.isin [i].gameObject;
		}
		watched.AddRange (dk.isinParent);
		var yol = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			yol [i] = new GameObject ("Yol" + i);
			yol [i].SetActive (false);
		}
		watched.AddRange (yol);
		var baba = Figure ("Baba", new Vector3 (-3f, 0f, 9.2f), game, dk, yol);
		var cocuk = Figure ("Cocuk", new Vector3 (3f, 0f, 9.2f), game, dk, yol);
		baba.Baba = true;
		baba.anim = baba.gameObject.AddComponent<Animator> ();
		baba.cocuk = cocuk.gameObject;
		game.Baba = baba.gameObject;
		game.Cocuk = cocuk.gameObject;
		// The figures go first, so Print names them ahead of the other hidden objects.
		watched.InsertRange (0, new [] { game.Baba, game.Cocuk });
		// Runs every enabled script's FixedUpdate and Update once before any command is read.
		Engine.Frame ();
		return game;
	}

	/// <summary>
	/// Engine.Touch delivers only when at least one side is a trigger, so the figures' solid
	/// colliders reach scripts only through these trigger objects.
	/// </summary>
	static Collider2D Collider (string name, bool trigger, string tag = "Untagged") {
		var c = new GameObject (name) { tag = tag }.AddComponent<Collider2D> ();
		c.isTrigger = trigger;
		return c;
	}

	static Kontrol Figure (string name, Vector3 at, oyunKontrol game, degirmenKontrol dk, GameObject[] yol) {
		var k = Collider (name, false).gameObject.AddComponent<Kontrol> ();
		// Drag 5 damps the velocity each fixed step; sorting order 10 matches layer 0's zInd.
		k.gameObject.AddComponent<Rigidbody2D> ().drag = 5f;
		k.gameObject.AddComponent<Renderer> ().sortingOrder = 10;
		k.transform.position = at;
		k.hiz = 10f;
		k.SK = game.SK;
		k.OK = game;
		k.DK = dk;
		k.sahne2yol = yol;
		k.sahne2yer = new [] { new Vector3 (-5f, 2f, 9.2f), new Vector3 (-2f, 4f, 9.2f), new Vector3 (2f, 6f, 9.2f), new Vector3 (-4f, 1f, 9.2f), new Vector3 (1f, 3f, 9.2f), new Vector3 (-8f, 0f, 9.2f) };
		return k;
	}

	/// <summary>Plays one command: "N KEY..." holds the keys for N frames, "A + B" makes A and B
	/// touch, "A - B" makes them stop touching, "A ! method" is an animation event on A.</summary>
	public static void Command (string line) {
		string[] p;
		// Separators are tried in this order and include their spaces, so a name holding a bare
		// hyphen is not split.
		if ((p = line.Split (" + ")).Length == 2) {
			Engine.Touch (GameObject.Find (p [0]), GameObject.Find (p [1]));
		} else if ((p = line.Split (" - ")).Length == 2) {
			Engine.Part (GameObject.Find (p [0]), GameObject.Find (p [1]));
		} else if ((p = line.Split (" ! ")).Length == 2) {
			GameObject.Find (p [0]).SendMessage (p [1]);
		} else {
			p = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// Key names must match KeyCode names exactly. Every one of the n frames holds the same
			// set, so GetKeyDown is true only in the first frame, and a repeated "1 O" needs a
			// keyless frame between.
			var keys = p.Skip (1).Select (Enum.Parse<KeyCode>).ToArray ();
			for (int n = int.Parse (p [0]); n > 0; n--) {
				Engine.Frame (keys);
			}
		}
	}

	static void Print (oyunKontrol game) {
		foreach (var o in new [] { game.Baba, game.Cocuk }) {
			var k = o.GetComponent<Kontrol> ();
			Console.WriteLine ($"{o.name}: SAHNE {k.SAHNE} layer {k.SK [k.SAHNE].suAnda} at {o.transform.position} scale {o.transform.localScale} order {k.renderer.sortingOrder} GecisAlanY {k.GecisAlanY} yuk {k.yuk} GITTI {k.GITTI}" + (k.Baba ? $" Yürü {k.anim.GetBool ("Yürü")}" : ""));
		}
		var dk = game.Baba.GetComponent<Kontrol> ().DK;
		// Guards a chapter number past the last index: triggers then print as "-" instead of
		// throwing.
		var chapter = game.SAHNE < game.SK.Length ? game.SK [game.SAHNE] : null;
		// Windmill z is the rotation quaternion's z component, not an angle.
		Console.WriteLine ($"chapter {game.SAHNE}, camera x {game.c.position.x:F1}, music {(game.ses1.isPlaying ? "ses1" : game.ses2.isPlaying ? "ses2" : "none")}, windmill z {dk.transform.rotation.z:F3}");
		Console.WriteLine ("inactive: " + Names (watched.Where (o => !o.activeSelf)));
		Console.WriteLine ("Sön: " + Names (dk.gun.Where (g => g.anim.GetBool ("Sön")).Select (g => g.gameObject)) + "; off: " + Names (dk.gun.Where (g => !g.anim.enabled).Select (g => g.gameObject)));
		Console.WriteLine ("triggers: " + (chapter == null ? "-" : Names (chapter.tumCol.Where (c => c.isTrigger).Select (c => c.gameObject))));
	}

	static string Names (IEnumerable<GameObject> objects) {
		// An empty set prints as "-".
		return string.Join (", ", objects.Select (o => o.name).DefaultIfEmpty ("-"));
	}
}

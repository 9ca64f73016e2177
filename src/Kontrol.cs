/*
 * Moves a player character with 2D forces taken from keyboard input on each physics step, using
 * either the arrow keys or WASD plus E, as chosen by Baba. The current scene's sahneKontrol,
 * SK[SAHNE], supplies the per-layer scale, sorting order and crossing depth, and its suAnda holds
 * the layer the character is on. Entering a "Gecis"-tagged trigger opens a gateway crossing.
 * Holding up or down inside it adds up vertical movement until the layer's yKoor is reached; the
 * gateway then swaps through gecisKontrol and suAnda moves by one. Other named triggers place the
 * character along scene 2's paths, or call oyunKontrol.BolumGec to advance the level.
 */
using UnityEngine;
using System.Collections;

public class Kontrol : MonoBehaviour {
	/// <summary>
	/// Base force, multiplied by the current layer's Scale, so layers drawn smaller also get a
	/// smaller push.
	/// </summary>
	public float hiz;
	public float enerji;
	public float fixedTime;
	public Animator anim;
	/// <summary>
	/// Indexed directly by SAHNE, so it needs an element at every scene number that SAHNE reaches:
	/// 1, 2 and 3 here.
	/// </summary>
	public sahneKontrol[] SK;
	public bool Baba;
	/// <summary>
	/// Kept apart from oyunKontrol.SAHNE; the triggers below set this one and then call BolumGec,
	/// which increments its own.
	/// </summary>
	public int SAHNE = 1;


	/// <summary>
	/// Re-read at the start of each physics step; the trigger handlers use the value left by the
	/// last step.
	/// </summary>
	private sahneKontrol SK_;


	/// <summary>
	/// Which key completes the pending crossing: true for up/W, false for down/S. It is set from
	/// the gateway name on entry and flipped when a crossing completes.
	/// </summary>
	public bool yuk = true;
	private bool havada;
	public bool GecisAlanY = false;
	private bool GecisAlanA = false;

	/// <summary>
	/// Sum of the per-step y displacement while pushing through a gateway; it is reset to 0 on
	/// completion or exit.
	/// </summary>
	private float gecenX;
	private float gecenY;

	/// <summary>
	/// Position at the end of the last step; yonelX/yonelY are the movement since then.
	/// </summary>
	private float oncekiX = 0f;
	private float oncekiY = 0f;
	private float yonelY = 0f;
	private float yonelX = 0f;
	/// <summary>
	/// Bitmask of the arrows held at the last step: 1 left, 2 right, 4 up, 8 down.
	/// </summary>
	private int oncekiOk = 0;


	public GameObject cocuk;

	public Vector3[] sahne2yer;
	public GameObject[] sahne2yol;

	/// <summary>
	/// Gateway entered last; it is used and cleared when a crossing completes.
	/// </summary>
	private gecisKontrol ogk;
	public oyunKontrol OK;

	/// <summary>
	/// Set when layer 2 is reached; each later downward crossing then makes tumCol[1] a trigger.
	/// </summary>
	public bool GITTI = false;

	/// <summary>
	/// Set by entering "degirmen1" and never cleared here; it lets E turn the windmill.
	/// </summary>
	private bool DegirmenAktif = false;
	public degirmenKontrol DK;

	void FixedUpdate(){
		SK_ = SK [SAHNE];
		// Forces act during the physics step, so this displacement is the result of the forces
		// applied on the previous step.
		yonelY = transform.localPosition.y - oncekiY;
		yonelX = transform.localPosition.x - oncekiX;
		if (Baba) {
			// Scene 2 ignores the vertical keys; there the left/right branches add the vertical
			// pushes.
			if (Input.GetKey (KeyCode.UpArrow) && SAHNE != 2) {
				if (GecisAlanY) {
					if (yuk) {
						gecenY += yonelY;
						// During an upward crossing the force points down at 0.6 strength, and the
						// sprite sorts 2 below the layer so it is drawn behind.
						rigidbody2D.AddForce (-Vector2.up * hiz * SK_.Scale[SK_.suAnda] * 0.6f);
						renderer.sortingOrder = SK_.zInd [SK_.suAnda] - 2;
						// Completes once the summed descent reaches the layer's yKoor. With yKoor
						// -1 and steps of -0.25, it completes on the fourth step.
						if (gecenY <= SK_.yKoor [SK_.suAnda]) {
							GecisAlanY = false;
							yuk = false;
							gecenY = 0f;
							// Degistir must run while ogk is still set; it shows the matching
							// gateway and hides this one.
							ogk.Degistir ();
							ogk = null;
							SK_.suAnda += 1;
							// The clamp keeps suAnda inside Katman, so at the last layer the index
							// stays put.
							SK_.suAnda = Mathf.Clamp (SK_.suAnda, 0, SK_.Katman.Length - 1);
							// Positive x scale on every axis, so the facing set by the last
							// horizontal key is reset.
							transform.localScale = new Vector3 (SK_.Scale [SK_.suAnda], SK_.Scale [SK_.suAnda], SK_.Scale [SK_.suAnda]);
							renderer.sortingOrder = SK_.zInd [SK_.suAnda];
							if (SK_.suAnda == 2) {
								GITTI = true;
							}
						}
					} else {
						// Wrong-direction gateway: the key simply walks upward.
						rigidbody2D.AddForce (Vector2.up * hiz * SK_.Scale [SK_.suAnda]);
					}
				} else {
					rigidbody2D.AddForce (Vector2.up * hiz * SK_.Scale [SK_.suAnda]);
				}
				anim.SetBool ("Yürü", true);
				
			}
			if (Input.GetKey (KeyCode.DownArrow) && SAHNE != 2) {
				if (GecisAlanY) {
					if (!yuk) {
						gecenY += yonelY;
						rigidbody2D.AddForce (Vector2.up * hiz * SK_.Scale [SK_.suAnda] * 0.6f);
						// gecenY grows positive here, so its negation is compared. With yKoor -1
						// at the current layer, completion comes after rising 1 unit.
						if (-gecenY <= SK_.yKoor [SK_.suAnda]) {
							GecisAlanY = false;
							gecenY = 0f;
							yuk = true;
							ogk.Degistir ();
							ogk = null;
							SK_.suAnda -= 1;
							SK_.suAnda = Mathf.Clamp (SK_.suAnda, 0, SK_.Katman.Length - 1);
							transform.localScale = new Vector3 (SK_.Scale [SK_.suAnda], SK_.Scale [SK_.suAnda], SK_.Scale [SK_.suAnda]);
							renderer.sortingOrder = SK_.zInd [SK_.suAnda];
							if (GITTI) {
								SK_.TriggerYap (1);
							}

						}
					} else {
								rigidbody2D.AddForce (-Vector2.up * hiz * SK_.Scale [SK_.suAnda]);
					}
				} else {
					rigidbody2D.AddForce (-Vector2.up * hiz * SK_.Scale [SK_.suAnda]);
				}
				anim.SetBool ("Yürü", true);
			}
			if (Input.GetKey (KeyCode.LeftArrow)) {
				rigidbody2D.AddForce (-Vector2.right * hiz * SK_.Scale [SK_.suAnda]);
				// The arrow scheme faces left with positive x scale. A/D below use the opposite
				// signs.
				transform.localScale = new Vector3 (1f, 1f, 1f) * SK_.Scale [SK_.suAnda];
				anim.SetBool ("Yürü", true);
				// Scene 2 slopes: left pulls down on layer 1, and right pulls down on layers 0 and
				// 2.
				if (SAHNE == 2 && SK_.suAnda == 1) {
					rigidbody2D.AddForce (-Vector2.up * hiz * SK_.Scale [SK_.suAnda] * 0.6f);					
				}
				
			}
			if (Input.GetKey (KeyCode.RightArrow)) {
				rigidbody2D.AddForce (Vector2.right * hiz * SK_.Scale [SK_.suAnda]);
				transform.localScale = new Vector3 (-1f, 1f, 1f) * SK_.Scale [SK_.suAnda];
				anim.SetBool ("Yürü", true);
				if (SAHNE == 2) {
					if (SK_.suAnda == 2 || SK_.suAnda == 0) {
						rigidbody2D.AddForce (-Vector2.up * hiz * SK_.Scale [SK_.suAnda] * 0.6f);						
					}
				}
			}
			if (Input.GetKeyDown ("enter")) {
			}
			if (Input.GetKeyDown (KeyCode.RightShift)) {
			}
			// Releasing any arrow key ends the walk animation even if another arrow is still held.
			// Read from the keys held now and at the last step, as a frame may run no physics step.
			int ok = (Input.GetKey (KeyCode.LeftArrow) ? 1 : 0) | (Input.GetKey (KeyCode.RightArrow) ? 2 : 0) | (Input.GetKey (KeyCode.UpArrow) ? 4 : 0) | (Input.GetKey (KeyCode.DownArrow) ? 8 : 0);
			// Bits held at the last step but not now.
			if ((oncekiOk & ~ok) != 0) {
				
				anim.SetTrigger ("Normal");
				
				anim.SetBool ("Yürü", false);
			}
			oncekiOk = ok;
		} 
		else {					

			// Same crossing logic as the Up branch, without driving the animator.
			if (Input.GetKey (KeyCode.W) && SAHNE != 2) {
				if (GecisAlanY) {
					if (yuk) {
						gecenY += yonelY;
						rigidbody2D.AddForce (-Vector2.up * hiz * SK_.Scale [SK_.suAnda] * 0.6f);
						renderer.sortingOrder = SK_.zInd [SK_.suAnda] - 2;
						if (gecenY <= SK_.yKoor [SK_.suAnda]) {
							GecisAlanY = false;
							yuk = false;
							gecenY = 0f;
							ogk.Degistir ();
							ogk = null;
							SK_.suAnda += 1;
							SK_.suAnda = Mathf.Clamp (SK_.suAnda, 0, SK_.Katman.Length - 1);
							transform.localScale = new Vector3 (SK_.Scale [SK_.suAnda], SK_.Scale [SK_.suAnda], SK_.Scale [SK_.suAnda]);
							renderer.sortingOrder = SK_.zInd [SK_.suAnda];
							if (SK_.suAnda == 2) {
								GITTI = true;
							}
						}
					} else {
						rigidbody2D.AddForce (Vector2.up * hiz * SK_.Scale [SK_.suAnda]);
					}
				} else {
					rigidbody2D.AddForce (Vector2.up * hiz * SK_.Scale [SK_.suAnda]);
				}

				
			}
			if (Input.GetKey (KeyCode.S) && SAHNE != 2) {
				if (GecisAlanY) {
					if (!yuk) {
						gecenY += yonelY;
						rigidbody2D.AddForce (Vector2.up * hiz * SK_.Scale [SK_.suAnda] * 0.6f);
						if (-gecenY <= SK_.yKoor [SK_.suAnda]) {
							GecisAlanY = false;
							gecenY = 0f;
							yuk = true;
							ogk.Degistir ();
							ogk = null;
							SK_.suAnda -= 1;
							SK_.suAnda = Mathf.Clamp (SK_.suAnda, 0, SK_.Katman.Length - 1);
							transform.localScale = new Vector3 (SK_.Scale [SK_.suAnda], SK_.Scale [SK_.suAnda], SK_.Scale [SK_.suAnda]);
							renderer.sortingOrder = SK_.zInd [SK_.suAnda];
							if (GITTI) {
								SK_.TriggerYap (1);
							}
						}
					} else {
						rigidbody2D.AddForce (-Vector2.up * hiz * SK_.Scale [SK_.suAnda]);
					}
				} else {
					rigidbody2D.AddForce (-Vector2.up * hiz * SK_.Scale [SK_.suAnda]);
				}
				
			}
			if (Input.GetKey (KeyCode.A)) {
				rigidbody2D.AddForce (-Vector2.right * hiz * SK_.Scale [SK_.suAnda]);
				transform.localScale = new Vector3 (-1f, 1f, 1f) * SK_.Scale [SK_.suAnda];
				if (SAHNE == 2 && SK_.suAnda == 1) {
					rigidbody2D.AddForce (-Vector2.up * hiz * SK_.Scale [SK_.suAnda] * 0.6f);					
				}
			}
			if (Input.GetKey (KeyCode.D)) {
				rigidbody2D.AddForce (Vector2.right * hiz * SK_.Scale [SK_.suAnda]);
				transform.localScale = new Vector3 (1f, 1f, 1f) * SK_.Scale [SK_.suAnda];
				if (SAHNE == 2) {
					if (SK_.suAnda == 2 || SK_.suAnda == 0) {
						rigidbody2D.AddForce (-Vector2.up * hiz * SK_.Scale [SK_.suAnda] * 0.6f);						
					}
				}
			}
			if (Input.GetKeyDown ("space")) {
			}
			if (Input.GetKey (KeyCode.E) && DegirmenAktif) {
				// Called on every step that E is held, so the windmill turns a little each step.
				DK.DonBebegim ();
			}

			if (Input.GetKeyUp (KeyCode.W) || Input.GetKeyUp (KeyCode.D) || Input.GetKeyUp (KeyCode.S) || Input.GetKeyUp (KeyCode.A)) {
			}
		}

		// Stored after this step's forces, so the next step measures the movement they cause.
		oncekiY = transform.localPosition.y;
		oncekiX = transform.localPosition.x;

	}

	void OnTriggerEnter2D(Collider2D obje){
		if (obje.tag == "Gecis") {
			ogk = obje.GetComponent<gecisKontrol>();
			GecisAlanY = true;		

			// Only these four names set the direction; any other gateway keeps the current yuk.
			if (obje.name == "Arkaya1" || obje.name == "Arkaya2") {
				yuk = true;
			}
			if (obje.name == "Arkaya1b" || obje.name == "Arkaya2b") {
				yuk = false;
			}

		} else if (obje.name == "Sol Alt" && SAHNE == 1) {
			GecisAlanY = false;
			yuk = false;
			SAHNE = 2;
			transform.localPosition = sahne2yer[5];
			cocuk.transform.localPosition = new Vector3 (11.8f, 21f, 9.2f);
			OK.BolumGec ();
		} else if (obje.name == "Sol Alt" && SAHNE == 2) {
			// The first entry only opens path 0. Later entries switch between layer 0 and layer 1,
			// toggling path 1.
			if (!sahne2yol [0].activeSelf) {
				sahne2yol [0].SetActive (true);
				transform.localPosition = sahne2yer [0];
			} else if (SK_.suAnda == 0) {
				sahne2yol [1].SetActive (true);
				transform.localPosition = sahne2yer [1];
				SK_.suAnda = 1;
				renderer.sortingOrder = SK_.zInd [SK_.suAnda];
			} else if (SK_.suAnda == 1) {
				sahne2yol [1].SetActive (false);
				transform.localPosition = sahne2yer [3];
				SK_.suAnda = 0;
				renderer.sortingOrder = SK_.zInd [SK_.suAnda];
			}
		} else if (obje.name == "Sağ Üst" && SAHNE == 2) {
			// Switches between layers 1 and 2, toggling path 2 and placing the character at
			// sahne2yer[4] or [2].
			if (SK_.suAnda == 2) {
				sahne2yol [2].SetActive (false);
				transform.localPosition = sahne2yer [4];
				SK_.suAnda = 1;
				renderer.sortingOrder = SK_.zInd [SK_.suAnda];
			}
			else if (SK_.suAnda == 1) {
				sahne2yol [2].SetActive (true);
				transform.localPosition = sahne2yer [2];
				SK_.suAnda = 2;
				renderer.sortingOrder = SK_.zInd [SK_.suAnda];

			}
		} else if (obje.name == "Sol Üst" && SAHNE == 2 && yonelX < 0f) {
			SAHNE = 3;
			OK.BolumGec ();
		} else if (obje.name == "degirmen1") {
			DegirmenAktif=true;
			// Has no scene check, and makes tumCol[4] of the current scene a trigger.
			SK_.TriggerYap(4);
		}
	}

	/// <summary>
	/// Leaving a gateway without crossing ends its crossing, as a completed one does.
	/// </summary>
	void OnTriggerExit2D(Collider2D obje){
		if (obje.tag == "Gecis") {
			GecisAlanY = false;
			gecenY = 0f;
			// Also undoes the lowered sorting order used during an upward crossing; yuk and ogk
			// are left as they are.
			renderer.sortingOrder = SK_.zInd [SK_.suAnda];
		}
	}



	/// <summary>
	/// Nothing starts it.
	/// </summary>
	IEnumerator Dus(){
		yield return new WaitForSeconds (0.5f);
		rigidbody2D.AddForce (- Vector2.up * hiz * SK_.Scale [SK_.suAnda]* 15f);
		yield return new WaitForSeconds (0.5f);
		havada = false;
	}



}

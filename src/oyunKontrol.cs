/*
 * Tracks the level number and moves the level animation, the character sizes and positions between
 * levels. BolumGec advances the counter, plays "ileri" at double speed, applies the new scene's
 * collider trigger flags and scales both characters to that scene's layer-0 scale. BolumuGec,
 * bound to O, adds the per-level placement and audio switching; GeriGit, bound to P, steps back
 * one level. Kontrol calls BolumGec directly when its own scene changes.
 */
using UnityEngine;

public class oyunKontrol : MonoBehaviour {
	public sahneKontrol[] SK;
	public Animator anim;
	/// <summary>
	/// SK is indexed directly by this value, so it needs an element at every level number reached.
	/// </summary>
	public int SAHNE = 1;
	public GameObject Baba;
	public GameObject Cocuk;
	public AudioSource ses1;
	public AudioSource ses2;
	public Transform c;

	void Update(){
				if (Input.GetKeyDown(KeyCode.P)) {
						GeriGit ();
				}
        if (Input.GetKeyDown(KeyCode.O))
        {
            BolumuGec();
        }
	}


	public void BolumGec(){
        anim.speed = 2;
        anim.enabled = true;
        // Incremented before indexing, so going from 1 to 2 reads SK[2].
        SAHNE++;
				anim.SetTrigger ("ileri");
				SK [SAHNE].ColliderAyarla ();
				Baba.transform.localScale = new Vector3 (SK [SAHNE].Scale [0], SK [SAHNE].Scale [0], SK [SAHNE].Scale [0]);		
				Cocuk.transform.localScale = new Vector3 (SK [SAHNE].Scale [0], SK [SAHNE].Scale [0], SK [SAHNE].Scale [0]);
	}

	public void IlerlemeYap(){
	}

	public void BolumuGec(){
				BolumGec ();
				// Level 4 hides Baba and switches to ses2; level 5 switches back to ses1 and hides
				// both characters.
				if (SAHNE == 2) {
						Cocuk.transform.localPosition = new Vector3 (11.8f, 21f, 9.2f);
				} else if (SAHNE == 3) {
						Cocuk.transform.localPosition = new Vector3 (8.7f, -8.2f, 9.2f);
						Baba.transform.localPosition = new Vector3 (0.97f, -1.42f, 9.2f);
				} else if (SAHNE == 4) {
						ses1.Stop ();
						ses2.Play ();
						Cocuk.transform.localPosition = new Vector3 (-14.8f, -2.1f, 9.2f);
						Baba.SetActive (false);
				} else if (SAHNE == 5) {
						ses2.Stop ();
						ses1.Play ();
						Baba.SetActive (false);
						Cocuk.SetActive (false);
				}
	}

	public void GeriGit(){
				// Never goes below level 1.
				if (SAHNE > 1) {
						anim.speed = -2f;
						anim.SetTrigger ("geri");
						Debug.Log (transform.position);
						// The animator is turned off in the same call, and the step back is made
						// by moving c 9 units along x.
						anim.enabled = false;
						c.position = c.position + new Vector3 (9f, 0, 0);
						SAHNE--;
						SK [SAHNE].ColliderAyarla ();
						Baba.transform.localScale = new Vector3 (SK [SAHNE].Scale [0], SK [SAHNE].Scale [0], SK [SAHNE].Scale [0]);
						Cocuk.transform.localScale = new Vector3 (SK [SAHNE].Scale [0], SK [SAHNE].Scale [0], SK [SAHNE].Scale [0]);
						if (SAHNE == 2) {
								Cocuk.transform.localPosition = new Vector3 (11.8f, 21f, 9.2f);
						} else if (SAHNE == 3) {
								// Shows Baba again, since level 4 hid him.
								Baba.SetActive (true);
								Cocuk.transform.localPosition = new Vector3 (8.7f, -8.2f, 9.2f);
								Baba.transform.localPosition = new Vector3 (0.97f, -1.42f, 9.2f);
						} else if (SAHNE == 4) {
								ses1.Stop ();
								ses2.Play ();
								Cocuk.SetActive (true);
								Cocuk.transform.localPosition = new Vector3 (-14.8f, -2.1f, 9.2f);
								Baba.SetActive (false);
						} else if (SAHNE == 5) {
								ses2.Stop ();
								ses1.Play ();
								Baba.SetActive (false);
								Cocuk.SetActive (false);
						}
				}
		}
}

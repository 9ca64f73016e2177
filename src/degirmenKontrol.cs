/*
 * Turns this object while the player holds E. When one of its isin colliders enters the trigger,
 * it hides the matching isinParent and dims the matching gun, then restores every isinParent after
 * a second.
 */
using UnityEngine;
using System.Collections;

public class degirmenKontrol : MonoBehaviour {
	public Collider2D[] isin;
	public GameObject[] isinParent;
	public gunKontrol[] gun;


	public void DonBebegim(){
		// rotation.z is the quaternion's z component, not degrees, and turning stops once it
		// exceeds 0.4.
		if (gameObject.transform.rotation.z <= 0.4f) {
			if(gameObject.transform.rotation.z > - 2f){
				gameObject.transform.Rotate(0f,0f,Time.deltaTime * 50);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D obje){
		for (int c = 0; c < isin.Length; c++) {
			if (isin[c] == obje) {
				isinParent[c].SetActive(false);
				gun[c].Sondur();
				StartCoroutine(gerigel());
				if(c == 0){
					// isin[0] also dims gun[3].
					gun[3].Sondur();
				}
			}
		}
	}

	IEnumerator gerigel(){
		yield return new WaitForSeconds(1f);
		for (int c = 0; c < isin.Length; c++) {
			isinParent [c].SetActive (true);
		}
	}
}

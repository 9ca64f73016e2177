/*
 * Swaps a gateway for its counterpart: it shows diger and then hides itself.
 */
using UnityEngine;

public class gecisKontrol : MonoBehaviour {
		public GameObject diger;
		
		public void Degistir(){
				diger.SetActive (true);
				gameObject.SetActive (false);
		}
}

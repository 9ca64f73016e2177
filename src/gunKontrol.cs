/*
 * Fires the "Sön" animator trigger; animDis turns off both the animator and the collider.
 */
using UnityEngine;

public class gunKontrol : MonoBehaviour {
	public Animator anim;

	public void Sondur(){
		anim.SetTrigger ("Sön");
	}

	public void animDis(){
		anim.enabled = false;
		collider2D.enabled = false;
	}
}

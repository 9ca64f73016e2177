/*
 * Holds one scene's per-layer data, indexed by suAnda: yKoor, Scale and zInd. ColliderAyarla
 * applies trgCol's flags to tumCol by matching index.
 */
using UnityEngine;

public class sahneKontrol : MonoBehaviour {
	public int S;
	public int KS;
	public GameObject[] Katman;
	public float[] yKoor;
	public float[] xKoor;
	public float[] Scale;
	public int[] zInd;

	public Collider2D[] tumCol;
	public bool[] trgCol;

	public int suAnda;

	public void ColliderAyarla(){
		for (int c = 0; c < tumCol.Length; c++) {
			tumCol [c].isTrigger = trgCol [c];
		}
	}

	public void TriggerYap(int c){
		tumCol [c].isTrigger = true;
	}
}

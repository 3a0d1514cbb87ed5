/*
 * Loads the lightning effect prefab at start, then spawns it at the position of each collider
 * tagged monster or neutral that enters this trigger. Other tags are ignored.
 */
using UnityEngine;
using System.Collections;

public class SKill_ShanDian : MonoBehaviour {	

	private GameObject effect_skill_shandian02;
	private Transform theCol;

	void Start () {
		effect_skill_shandian02 = Resources.Load("effect/skill/common/effect_skill_shandian02") as GameObject;
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.CompareTag("monster")||col.CompareTag("neutral")) {
			theCol = col.gameObject.transform;
			StartCoroutine(ShanDian(theCol));
		}
	}

	IEnumerator ShanDian(Transform target)
	{
		Instantiate(effect_skill_shandian02, target.position, Quaternion.identity);
		yield return new WaitForSeconds(0);
	}
}

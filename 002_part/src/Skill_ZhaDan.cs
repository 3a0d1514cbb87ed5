/*
 * A bomb that explodes after TimeExplosion seconds or on first contact with a monster or neutral
 * object, spawning the explosion effect and destroying itself. The camera shakes only while the
 * bomb is visible.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Skill_ZhaDan : MonoBehaviour {

	[HideInInspector]
	public int TimeExplosion;

	private bool isShake;
	private GameObject effect_skill_zhadan02;
	private Camera cameraMain;

	void Start () {
		effect_skill_zhadan02 = Resources.Load("effect/skill/common/effect_skill_zhadan02", typeof(GameObject)) as GameObject;
		cameraMain = Camera.main;
		StartCoroutine(Explosion());
	}

	void OnBecameVisible() 
	{
		isShake = true;
	}

	void OnBecameInvisible() 
	{
		isShake = false;
	}

	IEnumerator Explosion()
	{
		// TimeExplosion is an int, so the delay is whole seconds. A collision that destroys the
		// bomb first also ends this coroutine.
		yield return new WaitForSeconds(TimeExplosion);
		if(isShake)
		{
			cameraMain.DOShakeRotation(1f,4,20,90).OnComplete(ResetCamera);
		}
		Instantiate(effect_skill_zhadan02, transform.position, Quaternion.Euler(0,0,0));
		Destroy(gameObject);
	}

	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag == "monster" ||col.gameObject.tag == "neutral") {
			if(isShake)
			{
				cameraMain.DOShakeRotation(1f,4,20,90).OnComplete(ResetCamera);
			}
			Instantiate(effect_skill_zhadan02, transform.position, Quaternion.Euler(0,0,0));
			Destroy(gameObject);
		}
	}

	void ResetCamera()
	{
		cameraMain.transform.rotation = Quaternion.Euler(0,0,0);
	}
}

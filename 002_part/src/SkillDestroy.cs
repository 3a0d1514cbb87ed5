/*
 * Destroys its object after the inspector-set time. When IsImmediateFailure is set, it also
 * removes the first 2D collider found on the object or its children after 0.05 seconds, so
 * contacts end before the object disappears.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 破坏物体
/// </summary>
public class SkillDestroy : MonoBehaviour {

	public float time;		//物体破坏时间
	public bool IsImmediateFailure;
	private Transform trans;		//当前对象Transform
	
	//开始
	void Start () {
		trans = transform;
		if(IsImmediateFailure){
			StartCoroutine(WaitFailure());
		}

		//根据time时间销毁物体
		Destroy(gameObject,time);
	}

	IEnumerator WaitFailure(){
		yield return new WaitForSeconds(0.05f);
		Destroy(trans.GetComponentInChildren<Collider2D>());
	}
}

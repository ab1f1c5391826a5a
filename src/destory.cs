/*
 * Destroys the object once it drops more than 3 pixels below the screen bottom.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;//需要引入名字空间才能使用

public class destory : MonoBehaviour {
	
	void FixedUpdate () {
		if(Camera.main.WorldToScreenPoint(transform.position).y < -3)
			Destroy(gameObject);



	}
}

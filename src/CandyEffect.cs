/*
 * Destroys its own game object once its ParticleSystem's duration has elapsed, calling the
 * ManualStart callback just before.
 */
using System;
using System.Collections;
using UnityEngine;

public class CandyEffect : MonoBehaviour
{
	Action OnDestory;

	public CandyEffect() { }
	
	public void ManualStart(Action onDestroy)
	{
		OnDestory = onDestroy;
		// Needs a ParticleSystem on the same game object.
		StartCoroutine(Delete(GetComponent<ParticleSystem>().duration));
	}
		
	IEnumerator Delete(float duration)
	{
		yield return new WaitForSeconds(duration);
		OnDestory();
		Destroy(gameObject);
	}
}

/*
 * On enable, optionally returns its GameObject to the pool after the sibling particle system's
 * start lifetime.
 */
using System.Collections;
using UnityEngine;

public class ParticleSystemHider : MonoBehaviour
{
	[Header("THIS NEEDS TO BE PLACED NEXT TO A PARTICLESYSTEM")]
	public bool hideAfterLifeTime;

	private ParticleSystem particles;

	private void Awake()
	{
		particles = GetComponent<ParticleSystem>();
	}

	private void OnEnable()
	{
		if (hideAfterLifeTime)
		{
			// The factor 1.1 adds a 10% margin; for example, a 2 s lifetime returns the object
			// after 2.2 s.
			StartCoroutine(HideSystem(particles.main.startLifetime.constant * 1.1f));
		}
	}

	private IEnumerator HideSystem(float timeDelay)
	{
		yield return new WaitForSeconds(timeDelay);
		PoolManager.ReturnObject(base.gameObject);
	}
}

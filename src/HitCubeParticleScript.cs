/*
 * Shrinks a hit particle step by step and then destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class HitCubeParticleScript : MonoBehaviour
{
	public int lifeCounter;

	public float timer;

	public HitCubeParticleScript()
	{
		timer = 0.05f;
	}

	public virtual void Start()
	{
		lifeCounter = 0;
	}

	public virtual void Update()
	{
		UpdatePrticleEffect();
	}

	public virtual void UpdatePrticleEffect()
	{
		timer -= Time.deltaTime;
		if (timer <= 0)
		{
			// After the first 0.05 s delay, a step runs every 0.01 s, at most one per frame. Each
			// step pins z at -5 and reduces x and y scale by 0.02.
			timer = 0.01f;
			lifeCounter++;
			int tempZP_ = -5;
			Vector3 tempPos_ = transform.position;
			float tempPF_ = tempZP_;
			tempPos_.z = tempPF_;
			transform.position = tempPos_;
			float tempX_ = transform.localScale.x - 0.02f;
			Vector3 tempS_ = transform.localScale;
			float tempSF_ = tempX_;
			tempS_.x = tempSF_;
			transform.localScale = tempS_;
			float tempY_ = transform.localScale.y - 0.02f;
			Vector3 tempS_2 = transform.localScale;
			float tempSF_2 = tempY_;
			tempS_2.y = tempSF_2;
			transform.localScale = tempS_2;
			// From a starting scale of 1, step 46 sets lifeCounter to 46 at a scale of about 0.08,
			// so the particle is destroyed then.
			if (lifeCounter > 45 || transform.localScale.x <= 0)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void Main() {}
}

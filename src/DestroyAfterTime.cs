/*
 * Removes its object after a delay counted from each enable, or on the second Update in
 * single-frame mode, by returning it to a pool, destroying it or deactivating it.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
	[SerializeField] float delay = 0.1f;
	[SerializeField] bool singleFrame = false;
	[SerializeField] bool onlyDisable = false;
	[SerializeField] Poolable cPoolable = null;

	float expiryTime;
	bool expireOnNextFrame = false;

	void OnEnable()
	{
		expireOnNextFrame = false;

		if(!singleFrame)
		{
			// The delay is counted again on every enable, so a pooled object that is reused gets a
			// full delay each time.
			expiryTime = Time.time + delay;
		}
	}

	private void Update()
	{
		if (singleFrame)
		{
			if (!expireOnNextFrame)
			{
				expireOnNextFrame = true;
				return; //skip next frame - allow any other enabled scripts to run on this object this frame
			}
			else
			{
				Expire();
			}
		}
		else if (Time.time >= expiryTime)
		{
			Expire();
		}
	}

	void Expire()
    {
		// An assigned pool overrides onlyDisable.
		if(cPoolable != null)
        {
			cPoolable.ReturnToPool();
        }
        else
		{
			if (onlyDisable == false)
			{
				Destroy(gameObject);
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}
}

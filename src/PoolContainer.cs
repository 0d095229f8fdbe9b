/*
 * Reuses instances of one prefab across passes. Start begins a pass; each GetObject hands out the
 * next instance in order, creating instances and doubling the array as needed. End moves the
 * instances the previous pass used but this one did not to an offscreen position. Each pass needs
 * the order Start, GetObject calls, End.
 */
using System;
using UnityEngine;

public class PoolContainer
{
	public PoolContainer(Transform _prefab, int _poolSize, int _initalizationCount = 0)
	{
		_prefab.transform.position = HidePosition;
		// The capacity is at least 1 and never less than the number created up front.
		_poolSize = Mathf.Max(Mathf.Max(_poolSize, _initalizationCount), 1);
		prefab = _prefab;
		initalizedCount = _initalizationCount;
		currentCount = 0;
		poolSize = _poolSize;
		pool = new Transform[poolSize];
		for (int i = 0; i < initalizedCount; i++)
		{
			pool[i] = UnityEngine.Object.Instantiate<Transform>(prefab);
		}
	}

	private static Vector3 HidePosition = new Vector3(-100f, -100f, 0f);

	public void Start()
	{
		lastUsed = currentCount;
		currentCount = 0;
	}

	public Transform GetObject()
	{
		// An instance is created only when the pass asks for more than have been made so far.
		if (currentCount >= initalizedCount)
		{
			initalizedCount++;
			if (initalizedCount >= poolSize)
			{
				Transform[] newPool = new Transform[poolSize * 2];
				for (int i = 0; i < poolSize; i++)
				{
					newPool[i] = pool[i];
				}
				pool = newPool;
				poolSize *= 2;
			}
			pool[currentCount] = UnityEngine.Object.Instantiate<Transform>(prefab);
		}
		return pool[currentCount++];
	}

	public void End()
	{
		for (int i = currentCount; i < lastUsed; i++)
		{
			pool[i].transform.position = HidePosition;
		}
	}

	private Transform[] pool;

	private Transform prefab;

	private int poolSize;

	private int currentCount;

	private int initalizedCount;

	private int lastUsed;
}

/*
 * One upgradable power-up. Prices and LifeTimes hold one entry per upgrade level; the level bought
 * in the store is saved under internalTag's name, and currentLifeTime is the lifetime of that
 * level (seconds for the timed effects, energy units for the charger). The same component marks a
 * pick-up on the path: the ring queues its internalTag as the effect to run.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
	public EffectsManager.Effects internalTag;
	public int[] Prices;
	public int[] LifeTimes;
	public int currentUpgradeLvel;
	public int currentLifeTime;

	void Awake()
	{
		Initialize();
	}

	// Reads the saved upgrade level again, so the store and the effects see a purchase at once.
	public void Initialize()
	{
		if (PlayerPrefs.HasKey(internalTag.ToString()))
			currentUpgradeLvel = PlayerPrefs.GetInt(internalTag.ToString());
		else
			currentUpgradeLvel = 0;

		// A pick-up that is never upgraded may have no lifetimes at all.
		if (LifeTimes != null && currentUpgradeLvel < LifeTimes.Length)
			currentLifeTime = LifeTimes[currentUpgradeLvel];
	}
}

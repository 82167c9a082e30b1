/*
 * Flies the ring along the tunnel (+z). Tilting the device pitches it up or down; a finger on the
 * right half of the screen speeds it up, on the left half slows it down, and with no finger the
 * speed eases back to the base speed, which LevelUp raises. While autoMove is set (super ring)
 * the ring levels off and SuperEffect owns the speed. Each step feeds the distance and time
 * counters of GameStats. Hitting a wall, an obstacle or a pick-up is handled in OnTriggerEnter.
 */
using UnityEngine;

public class RingMovement : MonoBehaviour
{
	public float speed;
	public bool autoMove;
	public static float worldSpeed;

	// Ring models; only the one whose index the store saved under ActiveRing is shown.
	public GameObject[] rings;

	static Transform ringTransform;
	Transform thisTransform;
	float baseSpeed;

	public static Transform GetTransform()
	{
		return ringTransform;
	}

	void Awake()
	{
		// Set before any Start, so the path and the energy units find the ring from their first step.
		thisTransform = transform;
		ringTransform = thisTransform;
	}

	void Start()
	{
		baseSpeed = 2f;
		speed = baseSpeed;
		worldSpeed = 0f;

		int activeRing = 0;
		if (PlayerPrefs.HasKey("ActiveRing"))
			activeRing = PlayerPrefs.GetInt("ActiveRing");
		if (activeRing < 0 || activeRing >= rings.Length)
			activeRing = 0;
		for (int i = 0; i < rings.Length; i++)
		{
			if (rings[i])
				rings[i].SetActiveRecursively(i == activeRing);
		}
	}

	public void LevelUp()
	{
		// Kept below the top speed, so the speed-up finger still does something.
		if (baseSpeed < 5f)
			baseSpeed += 0.5f;
	}

	void FixedUpdate()
	{
		if (GameMind.PauseGame)
			return;

		float step = Time.deltaTime;

		// Pitch, in degrees, as a signed angle: eulerAngles gives 0..360.
		float pitch = thisTransform.eulerAngles.x;
		if (pitch > 180f)
			pitch -= 360f;

		if (autoMove)
		{
			pitch = Mathf.Lerp(pitch, 0f, Time.smoothDeltaTime * 5f);
		}
		else
		{
			// A positive tilt raises the nose (a negative x rotation); invert turns it round.
			float tilt = Input.acceleration.y * Options.Sensitivity;
			if (Options.invert)
				tilt = -tilt;
			pitch -= tilt;

			if (Input.touchCount > 0)
			{
				if (Input.GetTouch(0).position.x > Screen.width / 2)
				{
					speed = Mathf.Lerp(speed, 6f, Time.smoothDeltaTime * 2f);
					GameStats.speedUsageTimeContinous += step;
				}
				else
				{
					speed = Mathf.Lerp(speed, 1f, Time.smoothDeltaTime * 2f);
				}
			}
			else
			{
				speed = Mathf.Lerp(speed, baseSpeed, Time.smoothDeltaTime * 2f);
				GameStats.speedUsageTimeContinous = 0f;
			}
		}

		// Never steeper than 60 degrees, so the ring cannot turn back down the tunnel.
		pitch = Mathf.Clamp(pitch, -60f, 60f);
		thisTransform.eulerAngles = new Vector3(pitch, 0f, 0f);

		thisTransform.position += thisTransform.forward * speed * step;

		worldSpeed = speed;
		GameStats.distUnit = speed * step;
		GameStats.DistanceSinceLastHit += GameStats.distUnit;
		GameStats.LevelTimePlayed += step;
	}

	void OnTriggerEnter(Collider other)
	{
		// Moving obstacles can still reach the ring while the game is paused or over.
		if (GameMind.PauseGame)
			return;

		// The effect is queued before RingHitVars, so a last chance that RingHitVars queues
		// (it hands over to RingHit itself) is not overwritten.
		if (other.gameObject.tag == "path")
		{
			EffectsManager.effectToActivate = EffectsManager.Effects.RingHit;
			AudioManager.soundToPlay = AudioManager.PlaySound.PathHit;
			if (!SheildEffect.isActive)
				GameStats.RingHitVars("path");
			PutBackInside();
		}
		else if (other.gameObject.tag == "Obstacle")
		{
			EffectsManager.effectToActivate = EffectsManager.Effects.Obstacle;
			if (!SheildEffect.isActive)
				GameStats.RingHitVars("Obstacle");
		}
		else
		{
			Item item = other.gameObject.GetComponent<Item>();
			if (item)
			{
				EffectsManager.effectToActivate = item.internalTag;
				if (item.internalTag == EffectsManager.Effects.EnergySucker
					|| item.internalTag == EffectsManager.Effects.Repulsive
					|| item.internalTag == EffectsManager.Effects.Speed)
					AudioManager.soundToPlay = AudioManager.PlaySound.BadItem;
				else
					AudioManager.soundToPlay = AudioManager.PlaySound.GoodItem;
				Destroy(item.gameObject);
			}
		}
	}

	// The walls lie at y = -4 and y = 4: the ring is levelled and moved back to within 3 of the
	// tunnel's centre line.
	void PutBackInside()
	{
		thisTransform.eulerAngles = Vector3.zero;
		Vector3 position = thisTransform.position;
		position.x = 0f;
		position.y = Mathf.Clamp(position.y, -3f, 3f);
		thisTransform.position = position;
	}
}

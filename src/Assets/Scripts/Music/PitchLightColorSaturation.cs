/*
 * Drives the attached light's colour from pitch. ExecuteScoreEffect makes the light fade from
 * white back to the pitch colour over seven seconds, and its static flags are shared by every
 * instance.
 */
using UnityEngine;

public class PitchLightColorSaturation : PitchColorSaturation
{
	private readonly Color scoreColor = Color.white;
	private const float MAX_EFFECT_TIME = 7f;
	private static float effectElapsedTime = 0;
	private static bool scoreEffectEnabled = false;

	public static void ExecuteScoreEffect()
	{
		scoreEffectEnabled = true;
		effectElapsedTime = 0f;
	}

	protected override void Start()
	{
		base.Start();
	}

	protected override void Update()
	{
		if (Player.currentPlayerState != PlayerState.Dead && scoreEffectEnabled)
		{
			effectElapsedTime += Time.deltaTime;
			
			// At 3.5 seconds elapsed, the light is halfway between white and the pitch colour.
			light.color = Color.Lerp(scoreColor, interpolatedColor, effectElapsedTime / MAX_EFFECT_TIME);
			
			if (effectElapsedTime > MAX_EFFECT_TIME)
			{
				effectElapsedTime = 0f;
				scoreEffectEnabled = false;
			}
		}
		else
		{
			// This branch also runs while dead: the effect stays enabled but its elapsed time is
			// held at zero.
			base.Update();
			light.color = interpolatedColor;

			if (effectElapsedTime != 0f)
			{
				effectElapsedTime = 0;
			}

			// Pitch^15 rises steeply: 1.1 gives about 4.2, clamped to 1..6. At pitch 1 or below,
			// intensity keeps its last value.
			if (musicController.Pitch > 1)
				light.intensity = Mathf.Clamp(Mathf.Pow(musicController.Pitch, 15f), 1, 6);
		}
	}
}

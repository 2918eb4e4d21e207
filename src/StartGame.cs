/*
 * Eases Time.timeScale from 1 toward TimeScaleNumber over TotalTime real seconds, then back to 1
 * over the same span. Unscaled delta time keeps the ramp's pace independent of the scale.
 */
using UnityEngine;

public class StartGame : MonoBehaviour
{
	void Start()
	{
		initialTimeScale = 1f;
	}
public float TotalTime = 1f;
	public float CurrentTime;

	public float TimeScaleNumber;
	public bool TimeReverse;
	public float initialTimeScale;
	void Update()
	{


		if (CurrentTime < TotalTime && TimeReverse == false) 
		{
			CurrentTime += Time.unscaledDeltaTime;
			Time.timeScale = Mathf.Lerp (initialTimeScale, TimeScaleNumber, CurrentTime/TotalTime);
		}

		if (CurrentTime >= TotalTime && TimeReverse == false) 
		{
			TimeReverse = true;
			CurrentTime = 0;
			initialTimeScale = TimeScaleNumber;

		}

		// Lerp clamps t at 1, so past TotalTime this branch keeps the scale at 1.
		if (TimeReverse == true) 
		{
			CurrentTime += Time.unscaledDeltaTime;
			Time.timeScale = Mathf.Lerp (initialTimeScale, 1f, CurrentTime/TotalTime);
		}

	}
}

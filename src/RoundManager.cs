/*
 * Keeps a single persistent RoundManager, which holds an int for whether a round is active and is
 * set through SetValue.
 */
using UnityEngine;

public class RoundManager : MonoBehaviour
{
	

	void Start()
	{
		if (_roundManager == null)
		{
			_roundManager = this;
			
		}

		else if (_roundManager != this)
		{
			// A later copy destroys its own object and leaves the first instance in _roundManager.
			Destroy(gameObject);
		}

		DontDestroyOnLoad(this);
	}


	public void SetValue(int value)
    {
		Debug.Log("value is " + value);
		isRoundActive = value;
    }


    public static RoundManager _roundManager;
	public int isRoundActive;
	public float noAdsTimer;
}

using UnityEngine;

public class SmashPointLerp : MonoBehaviour
{
	public float speed = 1.0F;
	  private float startTime;
	public Transform startMarker;
	public Transform endMarker;
	  public float journeyLength = 1.0f;
	public bool loop = false;

	// Use this for initialization
	void Start () 
	{
		startTime = Time.time;
	}
	  void FixedUpdate ()
	{
	
if(loop == false)	
		{
	
		  // Lerp clamps its fraction at 1, so the object stays on endMarker once distCovered
		  // reaches journeyLength.
		  float distCovered = (Time.time - startTime) * speed;
		  
		  transform.position = Vector3.Lerp(startMarker.position, endMarker.position, distCovered / journeyLength);
		
}
		if(loop == true)
		{
		// PingPong sends t back and forth between 0 and journeyLength/speed. For example, a length
		// of 2 and a speed of 1 make t run from 0 to 2 and back; t * speed is the distance covered.
		float t = Mathf.PingPong(Time.time - startTime, journeyLength/speed);
		transform.position = Vector3.Lerp(startMarker.position, endMarker.position, t * speed / journeyLength);
		}
	}
}

using UnityEngine;

public class CameraResolution : MonoBehaviour {

	public float TARGET_WIDTH = 640;
	public float TARGET_HEIGHT = 1136;

	void Start () {
		
		int PIXELS_TO_UNITS = 100;
		float desiredRatio = TARGET_WIDTH / TARGET_HEIGHT;
		float currentRatio = (float)Screen.width / (float)Screen.height;
		
		// A screen wider than 640:1136 keeps the full target height of 11.36 units, 5.68 as
		// orthographicSize, and only shows extra width.
		if(currentRatio >= desiredRatio){
			// Our resolution has plenty of width, so we just need to work off the height with no adjustments.
			Camera.main.orthographicSize = TARGET_HEIGHT / 2f / PIXELS_TO_UNITS;
		} else {
			// Our resolution is too tall, so we need to zoom out to give enough vertical room.
			float differenceInSize = desiredRatio / currentRatio;
			// On a narrower screen the size grows by desiredRatio/currentRatio, e.g. 0.5634/0.5
			// gives about 6.4, so the full target width stays visible.
			Camera.main.orthographicSize = TARGET_HEIGHT / 2f / PIXELS_TO_UNITS * differenceInSize;
		}
		
	}
	
	void Update () {
	
	}
}

using UnityEngine;

//This simple script can be atached to a camera, 
//and will make the camera follow a required target,
//keeping an offset that depends on the screen orientation.
public class BasicLockedCamFollow : MonoBehaviour {
	public Transform target;							//Put here the target that the camera will follow
	public float camXPos = 4.5f;					//The distance in the x axis
	public float camYPos = 12.0f ;					//The distance in the y axis
	public float camZPos = -7.0f;					// the distance in the z axis
	public float dampTime = 0.15f;
	private ScreenOrientation screenOrientation;
	private float fall = Constants.CAMERA_INITIAL_FALL_SPEED;

	void  Start (){
		transform.position = new Vector3 (camXPos, camYPos, camZPos);
		screenOrientation = Screen.orientation;
		// The inspector offsets only place the camera before the first Update; these orientation
		// values replace them.
		changeCameraPosition ();
	}
	void  Update (){
		if(!target)
			return;
		
		// Re-applying the offsets also resets camYPos after a fall.
		if (!screenOrientation.Equals (Screen.orientation)) {
			screenOrientation = Screen.orientation;
			changeCameraPosition ();
		}

		float x = target.transform.position.x;	//X position of the target
		float z = target.transform.position.z;	//Z position of the target

		// Holds only when the target is below -0.6 on y; camYPos then takes fall, which grows 0.1
		// per frame: 8.0, 8.1, 8.2.
		if (((camYPos - target.transform.position.y) > (camYPos + 0.6f))) {
			camYPos = fall;
			fall = fall + Constants.CAMERA_FALL_ACCELERATION;
		}
		Vector3 point = new Vector3(camXPos+x, camYPos + target.transform.position.y, z+camZPos);
		transform.position = point;
	}

	public void changeCameraPosition(){
		if (Screen.orientation.Equals (ScreenOrientation.Portrait) || Screen.orientation.Equals (ScreenOrientation.PortraitUpsideDown)) {
			camXPos = 4.0f;
			camYPos = 15.0f;
			camZPos = -10.5f;
		} else {
			camXPos = 3.0f;
			camYPos = 8.0f;
			camZPos = -6.0f;
		}
	}
}

/*
 * Shakes the camera by jittering its rotation's y component each frame while the intensity decays,
 * enables the end-game panel once it gets low, then restores the saved pose.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public GameObject uiController;
	public bool Shaking;
	private float ShakeDecay;
	private float ShakeIntensity;
	private Vector3 OriginalPos;
	private Quaternion OriginalRot;
	private float deathShake;
	private bool enableEndGamePanel = true;

	void Start () {
		Shaking = false;
	}

	void Update () {
		if (ShakeIntensity > 0){
			transform.rotation = new Quaternion(
				OriginalRot.x,
				OriginalRot.y + Random.Range (-ShakeIntensity, ShakeIntensity) *.8f,
				OriginalRot.z,
				OriginalRot.w);

			// Decay is per frame: from 0.2 at 0.005, intensity drops below 0.04 after about 33
			// frames and reaches zero after about 40.
			ShakeIntensity -= ShakeDecay;

			if (enableEndGamePanel && ShakeIntensity < 0.04f) {
				uiController.GetComponent<UIController> ().enableEndGamePanel();
				// Never set back to true, so the panel is enabled at most once.
				enableEndGamePanel = false;
			}
		}
		else if (Shaking){
			Shaking=false;
			transform.position = OriginalPos;
			transform.rotation = OriginalRot;
		}
	}
	
	public void DoShake()
	{
		// Update restores exactly this saved pose when the shake ends.
		OriginalPos = transform.position;
		OriginalRot = transform.rotation;
		
		ShakeIntensity = 0.2f;
		ShakeDecay = 0.005f;
		Shaking= true;
	}

	public bool getShaking(){
		return Shaking;
	}
	
}

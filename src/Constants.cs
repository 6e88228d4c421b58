using UnityEngine;

/// <summary>
/// Every member is const, so its value is copied into each calling assembly at compile time;
/// rebuild callers after changing one.
/// </summary>
public static class Constants {
	// Bonus coin for when people see advertisement
	public const int ADVERTISEMENT_COIN_BONUS = 10;

	// Speed of the animation of coin counting
	public const float COIN_COUNT_ANIMATION_SPEED = 0.1f;

	// Line fall speed
	public const float LINE_FALL_SPEED = 2.5f;

	// Rigidbody mass of the Character Root (Avatar)
	public const float CHARACTER_RIGIDBODY_MASS = 20f;
	
	// Initial fall speed of the camera
	public const float CAMERA_INITIAL_FALL_SPEED = 8f;
	
	// Increment speed of the fall speed of camera
	public const float CAMERA_FALL_ACCELERATION = 0.1f;

	// Application ids
	public const string appleId = "YOUR_APPLE_APP_ID";
	public const string androidId = "YOUR_ANDROID_APP_ID";
	public const string androidAppUrl = "market://details?id=com.GarneVo.SpacyHopper";
	public const string iphoneAppUrl = "itms-apps://itunes.apple.com/app/spacy-hopper/idYOUR_APPLE_APP_ID??ls=1&mt=8";

	// Coin 하나당 올라가는 방의 가격
	public const int priceIncreaseRate = 50;
	
	// Coin earned for the first time the app is run, also awarded when socialized.
	public const int ACH_FIRST_RUN_BONUS_COIN = 50;
	
	// Coin earned for each minion the player owns.
	public const int ACH_UNLOCK_MINION_BONUS_COIN = 100;
}

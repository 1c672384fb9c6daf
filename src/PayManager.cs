/*
 * Connects the game to the Android activity for level payment. Awake registers the instance, keeps
 * it across scene loads and reads the paid flag and pay level from the activity. StartLevelPay
 * asks the activity to begin a payment, and OnPayComplete stores the result and clears the pending
 * flag.
 */
using System;
using UnityEngine;

public class PayManager : MonoBehaviour {
	private static PayManager instance;
	private AndroidJavaObject currentActivity;
	private bool isPaid;
	private bool waitingPay;
	private int payLevel;

	public static PayManager Instance {
		get {
			return instance;
		}
	}

	public bool IsPaid {
		get {
			return isPaid;
		}
	}

	public int PayLevel {
		get { 
			return payLevel;
		}
	}

	// Use this for initialization
	void Awake () {
		instance = this;
		GameObject.DontDestroyOnLoad (this);

		AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		string result = currentActivity.Call<string>("getPayInfo");
		// The reply has the form "paid|level"; for example "false|3" gives isPaid false and
		// payLevel 3.
		string[] payInfo = result.Split('|');
		isPaid = Convert.ToBoolean (payInfo [0]);
		payLevel = int.Parse (payInfo [1]);
	}

	void OnPayComplete (string payResult) {
		Debug.Log ("OnPayComplete:" + payResult);
		isPaid = Convert.ToBoolean (payResult);
		waitingPay = false;
	}

	public void RecordMaxLevel( int score ) {
		currentActivity.Call ("recordMaxLevel", score.ToString ());
	}

	public void StartLevelPay( int currentLevel ) {
		// Asks for payment from payLevel upward, only while unpaid and with no request pending;
		// for example, payLevel 3 leaves levels 1 and 2 free.
		if (currentLevel >= payLevel && !this.isPaid && !this.waitingPay) {
			currentActivity.Call("startLevelPay");
			waitingPay = true;
		}
	}
}

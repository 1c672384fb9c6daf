// Stand-in for the Unity engine's Android bridge and for the game's Android activity, billing
// included. The billing always answers unpaid: getPayInfo gives "false|<pay level>", the pay
// level from PAY_LEVEL (5 by default), and startLevelPay shows nothing and answers
// OnPayComplete("false") to the object named PayManager on the next frame, as the Android side's
// messages arrive.
using System;

namespace UnityEngine {
	public class AndroidJavaClass {
		public AndroidJavaClass(string className) {
		}

		/// <summary>
		/// "currentActivity" of com.unity3d.player.UnityPlayer: the activity stand-in.
		/// </summary>
		public T GetStatic<T>(string fieldName) {
			return (T)(object)AndroidJavaObject.activity;
		}
	}

	public class AndroidJavaObject {
		internal static AndroidJavaObject activity = new AndroidJavaObject();

		/// <summary>
		/// What recordMaxLevel was last given.
		/// </summary>
		public string maxLevel;

		/// <summary>
		/// getPayInfo, the one call that answers.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) {
			return (T)(object)("false|" + (Environment.GetEnvironmentVariable("PAY_LEVEL") ?? "5"));
		}

		public void Call(string methodName, params object[] args) {
			Debug.Log("[activity] " + methodName + " " + string.Join(" ", args));
			if (methodName == "recordMaxLevel") {
				maxLevel = (string)args[0];
			}
			if (methodName == "startLevelPay") {
				Engine.messages.Add(() => GameObject.Find("PayManager")?.SendMessage("OnPayComplete", "false"));
			}
		}
	}
}

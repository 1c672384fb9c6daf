using UnityEngine;

/// <summary>
/// 遥控器输入控制
/// </summary>
public static class RemoteControllInput {
	/// <summary>
	/// Key code 10 is read alongside joystick button 0 as the centre or confirm key of a remote.
	/// </summary>
	private const KeyCode CENTER_KEY = (KeyCode)10;
	/// <summary>
	/// 上箭头
	/// </summary>
	/// <returns></returns>
	public static bool GetUpKeyDown() {
		return Input.GetKeyDown (KeyCode.UpArrow);
	}

	/// <summary>
	/// 上箭头，抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetUpKeyUp() {
		return Input.GetKeyUp (KeyCode.UpArrow);
	}

	/// <summary>
	/// 下箭头
	/// </summary>
	/// <returns></returns>
	public static bool GetDownKeyDown() {
		return Input.GetKeyDown (KeyCode.DownArrow);
	}

	/// <summary>
	/// 下箭头，抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetDownKeyUp() {
		return Input.GetKeyUp (KeyCode.DownArrow);
	}

	/// <summary>
	/// 左箭头
	/// </summary>
	/// <returns></returns>
	public static bool GetLeftKeyDown() {
		return Input.GetKeyDown (KeyCode.LeftArrow);
	}

	/// <summary>
	/// 左箭头，抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetLeftKeyUp() {
		return Input.GetKeyUp (KeyCode.LeftArrow);
	}

	/// <summary>
	/// 右箭头
	/// </summary>
	/// <returns></returns>
	public static bool GetRightKeyDown() {
		return Input.GetKeyDown (KeyCode.RightArrow);
	}

	/// <summary>
	/// 右箭头，抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetRightKeyUp() {
		return Input.GetKeyUp (KeyCode.RightArrow);
	}

	/// <summary>
	/// 中间键
	/// </summary>
	/// <returns></returns>
	public static bool GetCenterKeyDown() {
		// Either source counts, so the confirm key works from a remote and from a gamepad.
		return Input.GetKeyDown (KeyCode.JoystickButton0) || Input.GetKeyDown(CENTER_KEY);
	}

	/// <summary>
	/// 中间键，抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetCenterKeyUp() {
		return Input.GetKeyUp (KeyCode.JoystickButton0) || Input.GetKeyUp(CENTER_KEY);
	}

	/// <summary>
	/// 菜单键
	/// </summary>
	/// <returns></returns>
	public static bool GetMenuKeyDown() {
		// Menu key of the remote; nothing in these files reads it.
		return Input.GetKeyDown (KeyCode.Menu);
	}

	/// <summary>
	/// 菜单键，抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetMenuKeyUp() {
		return Input.GetKeyUp (KeyCode.Menu);
	}

	/// <summary>
	/// ESCAPE
	/// </summary>
	/// <returns></returns>
	public static bool GetEscapDown() {
		// Escape is also what the Android back key reports, which is why UIController treats it as
		// pause.
		return Input.GetKeyDown (KeyCode.Escape);
	}

	/// <summary>
	/// ESCAPE 抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetEscapUp() {
		return Input.GetKeyUp (KeyCode.Escape);
	}

	/// <summary>
	/// NUM0
	/// </summary>
	/// <returns></returns>
	public static bool GetNum0KeyDown() {
		// Number-row keys 0 to 5, offered for remotes with digit keys; none are read in these
		// files.
		return Input.GetKeyDown (KeyCode.Alpha0);
	}

	/// <summary>
	/// NUM0 抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetNum0KeyUp() {
		return Input.GetKeyUp (KeyCode.Alpha0);
	}

	/// <summary>
	/// NUM1
	/// </summary>
	/// <returns></returns>
	public static bool GetNum1KeyDown() {
		return Input.GetKeyDown (KeyCode.Alpha1);
	}

	/// <summary>
	/// NUM1 抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetNum1KeyUp() {
		return Input.GetKeyUp (KeyCode.Alpha1);
	}

	/// <summary>
	/// NUM2
	/// </summary>
	/// <returns></returns>
	public static bool GetNum2KeyDown() {
		return Input.GetKeyDown (KeyCode.Alpha2);
	}

	/// <summary>
	/// NUM2 抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetNum2KeyUp() {
		return Input.GetKeyUp (KeyCode.Alpha2);
	}

	/// <summary>
	/// NUM3
	/// </summary>
	/// <returns></returns>
	public static bool GetNum3KeyDown() {
		return Input.GetKeyDown (KeyCode.Alpha3);
	}

	/// <summary>
	/// NUM3 抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetNum3KeyUp() {
		return Input.GetKeyUp (KeyCode.Alpha3);
	}

	/// <summary>
	/// NUM4
	/// </summary>
	/// <returns></returns>
	public static bool GetNum4KeyDown() {
		return Input.GetKeyDown (KeyCode.Alpha4);
	}

	/// <summary>
	/// NUM4 抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetNum4KeyUp() {
		return Input.GetKeyUp (KeyCode.Alpha4);
	}

	/// <summary>
	/// NUM5
	/// </summary>
	/// <returns></returns>
	public static bool GetNum5KeyDown() {
		return Input.GetKeyDown (KeyCode.Alpha5);
	}

	/// <summary>
	/// NUM5 抬起
	/// </summary>
	/// <returns></returns>
	public static bool GetNum5KeyUp() {
		return Input.GetKeyUp (KeyCode.Alpha5);
	}
}

/*
 * Holds the selection logic that UIController calls. Index arithmetic moves a highlight left or
 * right through an option array with wrap-around, helpers set the highlight's scale or colour, and
 * click handlers set UIController's page from the chosen object's name before invoking that
 * object's Button. Awake also registers the static instance and, when the scene name carries a
 * level number after its fifth character, asks PayManager to start a level payment.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// 备选项移动
/// </summary>
public class UISelect : MonoBehaviour {
	//转换台示例化
	public static UISelect instance;

	void Awake()
	{
		instance = this;

		// For example, scene "Level12" yields "12" and StartLevelPay(12); a remainder that does
		// not parse skips the payment request.
		int levelNum = 0;
		string sceneLevelId = SceneManager.GetActiveScene ().name.Substring (5);
		if (int.TryParse (sceneLevelId, out levelNum)) {
			PayManager.Instance.StartLevelPay( levelNum );
		}
	}

	#region change
	//备选项放大与缩小
	public void ScaleChange(GameObject pre,GameObject last,Vector3 preScale,float zoom)
	{
		// pre goes back to preScale and last becomes preScale times zoom; for example, one with
		// 1.3 gives 1.3 on every axis.
		pre.transform.localScale = preScale;
		last.transform.localScale = preScale * zoom;
	}

	//放大与缩小
	public void ScaleChange(GameObject pre,GameObject last)
	{
		// Sets absolute scales, so repeated calls never compound, unlike UIController.ScaleChange.
		pre.transform.localScale = Vector3.one;
		last.transform.localScale = new Vector3 (1.3f,1.3f,1.3f);
	}

	//文字颜色变化
	public void ColorChange(GameObject pre,GameObject last)
	{
		pre.GetComponent<Image> ().color = Color.white ;
		last.GetComponent<Image> ().color = Color.cyan ;
	}
	#endregion


	#region Location
	//定位
	public GameObject Localtion_Up(GameObject Obj,GameObject[] arr_uiObj,string module)
	{
		// Returns Obj whether or not it is in arr_uiObj; the module switch changes nothing.
		for (int i = 0; i < arr_uiObj.Length; i++) {
			if (arr_uiObj [i] == Obj) {
				switch (module) {
				case "Birds":
					break;
				case "Power":
					break;
				default:
					break;
				}
				return  Obj;
			}
		}
		return  Obj;
	}


	public GameObject Localtion_Down(GameObject Obj,GameObject[] arr_uiObj,string module)
	{
		// Like Localtion_Up, every path returns Obj.
		for (int i = 0; i < arr_uiObj.Length; i++) {
			if (arr_uiObj [i] == Obj) {
				switch (module) {
				case "Birds":
					break;
				case "Power":
					break;
				default:
					break;
				}
				return  Obj;
			}
		}
		return  Obj;
	}

	public GameObject Localtion_Left(GameObject Obj,GameObject[] arr_uiObj,string module)
	{
		// Finds the first slot holding Obj and, for Pause, Pass, GameOver or Quit, returns its
		// left neighbour with wrap-around; any other module, or an Obj not in the array, returns
		// Obj itself.
		for (int i = 0; i < arr_uiObj.Length; i++) {
			if (arr_uiObj [i] == Obj) {
				switch (module) {
				case "Pause":
					return arr_uiObj [LeftIndexTotal (i, arr_uiObj.Length)];
				case "Pass":
					return arr_uiObj [LeftIndexTotal (i, arr_uiObj.Length)];
				case "GameOver":
					return arr_uiObj [LeftIndexTotal (i, arr_uiObj.Length)];
				case "Quit":
					return arr_uiObj [LeftIndexTotal (i, arr_uiObj.Length)];
				case "Shop":
					break;
				case "Out":
					break;
				default:
					break;
				}
				return  Obj;
			}
		}
		return  Obj;
	}

	public GameObject Localtion_Right(GameObject Obj,GameObject[] arr_uiObj,string module)
	{
		// Mirrors Localtion_Left using RightIndexTotal; for example, replay at index 2 of the
		// three pause options wraps to menu at 0.
		for (int i = 0; i < arr_uiObj.Length; i++) {
			if (arr_uiObj [i] == Obj) {
				switch (module) {
				case "Pause":
					return arr_uiObj[RightIndexTotal(i,arr_uiObj.Length)];
				case "Pass":
					return arr_uiObj[RightIndexTotal(i,arr_uiObj.Length)];
				case "GameOver":
					return arr_uiObj[RightIndexTotal(i,arr_uiObj.Length)];
				case "Quit":
					return arr_uiObj[RightIndexTotal(i,arr_uiObj.Length)];
				case "Shop":
					break;
				case "Out":
					break;
				default:
					break;
				}
				return  Obj;
			}
		}
		return  Obj;
	}
	//定位-end
	#endregion

	#region 辅助定位
	//辅助定位
	public int LeftIndexTotal(int index,int Length)
	{
		// Wraps at the front: index 0 with length 3 gives 2, and index 2 gives 1.
		if (index == 0) {
			return Length - 1;
		} else {
			return index - 1;
		}
	}
	public int RightIndexTotal(int index,int Length)
	{
		// Wraps at the back: index 2 with length 3 gives 0.
		if (index == Length - 1) {
			return 0;
		} else {
			return index + 1;
		}
	}
	#endregion

	#region Menu
	//Menu
	public int  Left_Index_Menu (int index)
	{
		// A fixed ring of indices 0 to 2 that takes no array length.
		if (index == 0) {
			return 2;
		} else {
			return index - 1;
		}
	}
	public int Right_Index_Menu(int index)
	{
		if (index == 2) {
			return 0;
		} else {
			return index + 1;
		}
	}
	public void OnClick_Menu(GameObject Obj)
	{
		switch (Obj.name)
		{
		case "PlayButton":
			break;
		case "GemMachine":
			break;
		case "QuitButton":
			break;
		default:
			break;
		}
	}
	#endregion

	#region 暂停里选项
	//暂停里选项
	public int Up_Index_Pause(int index)
	{
		// Walks eight slots, 0 to 7: 0 and 1 go to 7, 7 goes to 6, and the rest step back two; for
		// example 7, 6, 4, 2, 0, 7.
		if (index == 0 || index == 1) {
			return 7;
		} else if (index == 7) {
			return 6;
		} else {
			return index - 2;
		}
	}

	public int Down_Index_Pause(int index)
	{
		// The opposite walk: 5 and 6 step forward one, 7 wraps to 0, and the rest step forward
		// two; for example 0, 2, 4, 6, 7, 0.
		if(index == 5 || index == 6)
		{
			return index + 1;
		}else if (index == 7) {
			return 0;
		}else{
			return index + 2;
		}
	}

	public int Left_Index_Pause(int index)
	{
		if (index == 0) {
			return 2;
		} else {
			return index - 1;
		}
	}
	public int Right_Index_Pause(int index)
	{
		if (index == 2) {
			return 0;
		} else {
			return index + 1;
		}
	}

	public void OnClick_Pause(GameObject Obj)
	{
		// The next page is set before the button's onClick listeners run; an unrecognised name
		// only invokes the button.
		switch (Obj.name) {
		case "mainmenu":
			UIController.instance.current_UI = UIController.UIPage.Menu;
			break;
		case "repeat":
			UIController.instance.current_UI = UIController.UIPage.Game;
			break;
		case "Background":
			UIController.instance.current_UI = UIController.UIPage.Game;
			break;
		default:
			break;
		}
		Obj.GetComponent<Button> ().onClick.Invoke ();
	}
	#endregion

	#region Quit
	public int Change_Index_quit(int index)
	{
		// Toggles between 0 and 1; any index other than 0 gives 0.
		if (index == 0) {
			return 1;
		} else {
			return 0;
		}
	}

	public void OnClick_Quit(GameObject Obj)
	{
		// Only "No" changes state, returning MainMenuScript to its mainMenu page; the button's
		// listeners run for every name.
		switch (Obj.name) {
		case "Yes":
			break;
		case "No":
			print("665445");
			MainMenuScript.instance.currentUI = MainMenuScript.UIPage.mainMenu;
			print("123123");
			break;
		default:
			break;
		}
			Obj.GetComponent<Button> ().onClick.Invoke ();
	}
	#endregion

	#region GameOver
	public void OnClick_Gameover(GameObject Obj)
	{
		switch (Obj.name) {
		case "mainmenu":
			UIController.instance.current_UI = UIController.UIPage.Menu;
			break;
		case "repeat":
			UIController.instance.current_UI = UIController.UIPage.Game;
			break;
		default:
			break;
		}
		Obj.GetComponent<Button> ().onClick.Invoke ();
	}
	#endregion

	#region Shop
	public void OnClick_Shop(GameObject Obj)
	{
		string shopName = Obj.name;
	}
	#endregion

	#region Make_Sure
	//是否再次购买
	public void OnClick_MakeSure(GameObject Obj)
	{
		if (Obj.name.Equals ("CloseButton")) {
		}
	}
	#endregion

	#region 通关
	/// <summary>
	/// "next" and "repeat" both set the Game page; anything else they do comes from the button's
	/// own listeners.
	/// </summary>
	public void OnClick_Pass(GameObject Obj)
	{
		switch (Obj.name) {
		case "mainmenu":
			UIController.instance.current_UI = UIController.UIPage.Menu;
			break;
		case "repeat":
			UIController.instance.current_UI = UIController.UIPage.Game;
			break;
		case "next":
			UIController.instance.current_UI = UIController.UIPage.Game;
			break;
		default:
			break;
		}
		Obj.GetComponent<Button> ().onClick.Invoke ();
	}
	#endregion

	#region 查看更多
	public void OnClick_Out(GameObject Obj)
	{
		// Has no effect for any name.
		switch (Obj.name) {
		case "Yes":
			break;
		case "No":
			break;
		default:
			break;
		}
	}
	#endregion
}

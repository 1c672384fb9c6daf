/*
 * Turns keyboard and remote-control input into actions for the in-game screens, switching on
 * current_UI every frame. On the Game page, arrow or WASD presses and releases start and stop bike
 * actions, and Escape clicks the pause toggle and moves to Pause. On Pause, Pass and GameOver,
 * left and right move a 1.3× highlight through that page's option array, and Space or the centre
 * key confirms through UISelect. isChangePage marks a page's first frame so its highlight is
 * rebuilt, and isNext is a one-shot return to Game with every highlight cleared.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI控制
/// </summary>
public class UIController : MonoBehaviour {
	/// <summary>
	/// UI 界面
	/// </summary>
    public enum UIPage {
		Menu,
        Game,
        Pause,
        GameOver,
		Pass
    }

	/// <summary>
	/// Assigned in Awake; UISelect's click handlers change current_UI through it, so they act on
	/// the controller that woke last.
	/// </summary>
	public static UIController instance;
	private GameObject pauseButton;
	private GameObject menu;
	private GameObject goon;
	private GameObject replay;
	private GameObject next;
	/// <summary>
	/// Array order sets left/right navigation, which wraps at both ends; every array starts with
	/// menu.
	/// </summary>
	private GameObject[] pause_uiObj;//暂停选项数组
	private GameObject[] pass_uiObj;
	private GameObject[] gameOver_uiObj;
	[HideInInspector]
	public bool  isChangePage;   //是否切换界面
	[HideInInspector]
	public bool  isNext;
	/// <summary>
	/// Kept per page, so reopening a page highlights the option last chosen there.
	/// </summary>
	private GameObject pauseCurrentObj;	//暂停界面当前选项
	private GameObject passCurrentObj;	//过关界面当前选项
	private GameObject gameOverCurrentObj;	//GameOver界面当前选项

	[HideInInspector]
	public UIPage current_UI;    
	[HideInInspector]
	public UISelect select;

	// Use this for initialization
	void Awake () {
		instance = this;
		// Starts on Game, so keys drive the bike as soon as the scene runs.
		current_UI = UIPage.Game;
		select = GetComponent<UISelect> ();
		pauseButton = transform.Find ("pauseresume/Checkmark").gameObject;
		menu = transform.Find ("mainmenu").gameObject;
		goon = transform.Find ("pausebackground/Background").gameObject;
		replay = transform.Find ("repeat").gameObject;
		next = transform.Find ("next").gameObject;
		pause_uiObj  = new GameObject[3]{menu,goon,replay}; //暂停选项数组
		pass_uiObj = new GameObject[3]{menu,next,replay};   //pass选项数组
		gameOver_uiObj = new GameObject[2]{menu,replay};
	}

	void Start()
	{
		print ("**********Start***********");
		// Index 1 starts the highlight on goon for Pause, next for Pass and replay for GameOver.
		pauseCurrentObj = pause_uiObj [1];
		passCurrentObj = pass_uiObj [1];
		gameOverCurrentObj = gameOver_uiObj [1];
	}

	void Update () {
		//键盘环境
		//游戏界面
		if (isNext) {
			// Handled before the page checks, so the Game branch below already applies in this
			// same frame.
			ScaleToNormal (pause_uiObj);
			ScaleToNormal (pass_uiObj);
			ScaleToNormal (gameOver_uiObj);
			isNext = false;
			current_UI = UIPage.Game;
		}

		if (current_UI.Equals(UIPage.Game)) {
			// After Escape is released the Pause branch below runs in the same frame, which
			// highlights pauseCurrentObj and clears isChangePage before any confirm key is read.
			if (Input.GetKeyUp (KeyCode.Escape) || RemoteControllInput.GetEscapUp()) {
				if (isChangePage) {
					ScaleToNormal (pause_uiObj);
					pauseCurrentObj.transform.localScale *= 1.3f;
					isChangePage = false;
				}
				pauseButton.GetComponent<Button> ().onClick.Invoke ();
				current_UI = UIPage.Pause;
				isChangePage = true;
			}


			// Each press starts a bike action and the matching release further down stops it; the
			// bike is looked up by tag on every event.
			if (Input.GetKeyDown (KeyCode.S) || RemoteControllInput.GetDownKeyDown()) {
				GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().doLeanForward ();
			}
			if (Input.GetKeyDown (KeyCode.W) || RemoteControllInput.GetUpKeyDown()) {
				GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().doLeanBack ();
			}
			if (Input.GetKeyDown (KeyCode.A) || RemoteControllInput.GetLeftKeyDown() ) {
				GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().doBrake ();
			}
			if (Input.GetKeyDown (KeyCode.D) || RemoteControllInput.GetRightKeyDown()) {
				GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().doAccelerate ();
			}

			if (Input.GetKeyUp (KeyCode.S) || RemoteControllInput.GetDownKeyUp()) {
				GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().stopLeanForward ();
			}

			if (Input.GetKeyUp (KeyCode.W) || RemoteControllInput.GetUpKeyUp()) {
				GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().stopLeanBack ();
			}
			if (Input.GetKeyUp (KeyCode.A) || RemoteControllInput.GetLeftKeyUp()) {
				GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().stopBrake ();
			}
			if (Input.GetKeyUp (KeyCode.D) || RemoteControllInput.GetRightKeyUp()) {
				GameObject.FindWithTag ("bikebody").GetComponent<BikeController> ().stopAccelerate ();
			}
		}
	

		//暂停界面
		//normal
		if (current_UI.Equals(UIPage.Pause)) {
			if (isChangePage) { //第一次执行界面
				ScaleToNormal (pause_uiObj);
				pauseCurrentObj.transform.localScale *= 1.3f;
				isChangePage = false;
			}

			if (Input.GetKeyUp (KeyCode.Space) || RemoteControllInput.GetCenterKeyUp() ) {
				select.OnClick_Pause (pauseCurrentObj);
				// Left true after confirming, so the highlight is rebuilt the next time Pause is
				// shown, whether by this branch or by the Game branch's Escape handling.
				isChangePage = true;
			}
			if (Input.GetKeyUp (KeyCode.A) || RemoteControllInput.GetLeftKeyUp() ) {
				print ("Pause_Right");
				// With three options, left from goon (1) reaches menu (0), and left again wraps to
				// replay (2).
				GameObject Pause_Current = select.Localtion_Left (pauseCurrentObj,pause_uiObj, "Pause");
				pauseCurrentObj.transform.localScale = Vector3.one;
				Pause_Current.transform.localScale *= 1.3f;
				pauseCurrentObj = Pause_Current;
			}
			if (Input.GetKeyUp (KeyCode.D) || RemoteControllInput.GetRightKeyUp() ) {
				print ("Pause_Left");
				GameObject Pause_Current = select.Localtion_Right (pauseCurrentObj,pause_uiObj,"Pause");
				pauseCurrentObj.transform.localScale = Vector3.one;
				Pause_Current.transform.localScale *= 1.3f;
				pauseCurrentObj = Pause_Current;
			}
		}


		//挑战成功
		if (current_UI.Equals(UIPage.Pass)) {
			// Nothing in this class switches to Pass or GameOver; current_UI and isChangePage are
			// public so another component can do it.
			if (isChangePage) {
				ScaleToNormal (pass_uiObj);
				passCurrentObj.transform.localScale *= 1.3f;
				isChangePage = false;
			}

			if (Input.GetKeyUp (KeyCode.Space) || RemoteControllInput.GetCenterKeyUp()) {
				select.OnClick_Pass (passCurrentObj);
			}
			if (Input.GetKeyUp (KeyCode.A) || RemoteControllInput.GetLeftKeyUp()) {
				print ("Pass_Left");
				GameObject Pass_Current = select.Localtion_Left (passCurrentObj,pass_uiObj,"Pass");
				ScaleChange (passCurrentObj, Pass_Current);
				passCurrentObj = Pass_Current;
			}
			if (Input.GetKeyUp (KeyCode.D) || RemoteControllInput.GetRightKeyUp()) {
				print ("pass_Right");
				GameObject Pass_Current = select.Localtion_Right (passCurrentObj,pass_uiObj,"Pass");
				ScaleChange (passCurrentObj, Pass_Current);
				passCurrentObj = Pass_Current;
			}

		}

		//游戏结束
		if (current_UI.Equals(UIPage.GameOver)) { //第一次执行界面
			if (isChangePage) { 
				ScaleToNormal (gameOver_uiObj);
				gameOverCurrentObj.transform.localScale *= 1.3f;
				isChangePage = false;
			}
			if (Input.GetKeyUp (KeyCode.Space) || RemoteControllInput.GetCenterKeyUp()) {
				print ("gameOver_Center");
				select.OnClick_Gameover (gameOverCurrentObj);
			}
			if (Input.GetKeyUp (KeyCode.A) || RemoteControllInput.GetLeftKeyUp()) {
				print ("gameOver_Left");
				GameObject gameOver_Current = select.Localtion_Left (gameOverCurrentObj,gameOver_uiObj,"GameOver");
				ScaleChange (gameOverCurrentObj, gameOver_Current);
				gameOverCurrentObj= gameOver_Current;
			}
			if (Input.GetKeyUp (KeyCode.D) || RemoteControllInput.GetRightKeyUp()) {
				print ("gameOver_Right");
				GameObject gameOver_Current = select.Localtion_Right (gameOverCurrentObj,gameOver_uiObj,"GameOver");
				ScaleChange (gameOverCurrentObj, gameOver_Current);
				gameOverCurrentObj = gameOver_Current;
			}
		}
	}

	/// <summary>
	/// pre is reset before last is enlarged, so if both are the same object it ends at 1.3 rather
	/// than 1.69.
	/// </summary>
	public void ScaleChange(GameObject pre,GameObject last)
	{
		pre.transform.localScale = Vector3.one;
		last.transform.localScale *= 1.3f;
		print ("Change");
	}


	/// <summary>
	/// Resetting every option to scale one before a highlight stops the 1.3 factor from compounding
	/// across visits.
	/// </summary>
	public void ScaleToNormal(GameObject[] Obj)
	{
		for (int i = 0; i < Obj.Length; i++) {
			Obj [i].transform.localScale = Vector3.one;
		}
	}
}

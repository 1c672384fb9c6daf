/*
 * Runs the main menu as a small page state machine: currentUI records which page is shown, and
 * Update reads it each frame to route Escape, confirm and left/right keys from keyboard or remote.
 * The action methods, called from UI buttons, swap which groups of objects are active, play click
 * sounds, move focus and set currentUI; goToMainMenu reverses those swaps. The quit dialog keeps
 * its own highlighted option. The sound toggle is saved in PlayerPrefs and applied to
 * AudioListener.volume. The chapter pages hand focus to the LevelSelectMenu instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScript : MonoBehaviour {

    public enum UIPage
    {
        mainMenu = 0,
        bikeSelect = 1,
        sceneSelect = 2,
        levelSelect = 3,
        quit = 4
    }
    /// <summary>
    /// Static reference set in Awake so other scripts can reach this menu.
    /// </summary>
    [HideInInspector]
    public static MainMenuScript instance = null;
    [HideInInspector]
	public UIPage currentUI;
    GameObject quitCurrentObj;
    UISelect select;
    [HideInInspector]
    public bool isQuit = false;
    /// <summary>
    /// isTouch and isFirst together make only every second key-up in the quit dialog act; see
    /// Update.
    /// </summary>
    bool isTouch = false;
	public GameObject title;
	public GameObject soundOnOff;
	public GameObject play;
	public GameObject bikeSelect;
	public GameObject bikeone;
	public GameObject back;
	public GameObject bikeSelectMenu;
	public GameObject totalPoints;
	public ScoreKeeperScript scoreKeeper;
	public Text TotalPointsText;
	public Toggle soundOnOffToggle;
	public GameObject chapterSelect;
    public GameObject chapterOne;
    public GameObject chapterTwo;
	public GameObject levelSelectChapter1;
	public GameObject levelSelectChapter2;
    public GameObject level_1_1;
    public GameObject level_2_1;
    public GameObject QuitUI;
    public GameObject quit;
    public GameObject[] quit_uiObj = new GameObject[2];
    bool isFirst = true;

	[HideInInspector]
	public bool isMainmenu = true;
	private int soundOnOrOff = 1;
	// Use this for initialization
	void Awake(){
        instance = this;
        currentUI = UIPage.mainMenu;
        QuitUI.SetActive(false);
        select = GetComponent<UISelect>();
        quit.SetActive(false);
	}
	void Start () {
        // The second quit option starts highlighted, marked by a 1.3x scale.
        quitCurrentObj = quit_uiObj[1];
        quitCurrentObj.transform.localScale *= 1.3f;
	    // A saved 1 means sound on, and any other saved value mutes. With nothing saved, 1 is
	    // stored and the toggle set on, leaving the volume unchanged.
	    if(PlayerPrefs.HasKey("soundOnOff")){
			if(PlayerPrefs.GetInt("soundOnOff") == 1){
				soundOnOffToggle.isOn = true;
				AudioListener.volume = 1f;
			}
			else{
				soundOnOffToggle.isOn = false;
				AudioListener.volume = 0f;
			}
		}
		
		else{
			PlayerPrefs.SetInt ("soundOnOff", soundOnOrOff);
			soundOnOffToggle.isOn = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
        // This block runs before the page blocks below, so an Escape that returns to the main menu
        // from them is not seen here again in the same frame.
        if (currentUI.Equals(UIPage.mainMenu))
        {
            quit.SetActive(true);
            // Escape presses the Quit button through its onClick listeners, as a click would.
            if (Input.GetKeyUp(KeyCode.Escape) || RemoteControllInput.GetEscapUp())
            {
                quit.GetComponent<Button>().onClick.Invoke();
            }
        }
        if (currentUI.Equals(UIPage.quit))
        {
            // Escape and Space share both flags. Starting from isTouch false and isFirst true, the
            // first key-up only sets isTouch true. The second key-up acts, clears isTouch and
            // isFirst, then sets isTouch true, and the !isFirst branch restores isTouch false and
            // isFirst true. Each action therefore takes two key-ups. If the Quit button's click
            // reaches QuitUIShow, the Escape that opened the dialog is seen here in the same frame
            // and counts as the first.
            if (Input.GetKeyUp(KeyCode.Escape) || RemoteControllInput.GetEscapUp())
            {
                if (isTouch)
                {
                    select.OnClick_Quit(quit_uiObj[1]);
                    isTouch = false;
                    isFirst = false;
                }
                isTouch = true;
                if (!isFirst)
                {
                    isFirst = true;
                    isTouch = false;
                }
            }
            if (Input.GetKeyUp(KeyCode.Space) || RemoteControllInput.GetCenterKeyUp())
            {
                if (isTouch)
                {
                    select.OnClick_Quit(quitCurrentObj);
                    isTouch = false;
                    isFirst = false;
                }
                isTouch = true;
                if (!isFirst)
                {
                    isFirst = true;
                    isTouch = false;
                }
            }
            if (Input.GetKeyUp(KeyCode.D) || RemoteControllInput.GetRightKeyUp())
            {
                // D and A step the highlight through quit_uiObj; ScaleChange gets the old and new
                // options before quitCurrentObj moves on.
                GameObject newObj = select.Localtion_Left(quitCurrentObj, quit_uiObj, "Quit");
                select.ScaleChange(quitCurrentObj, newObj);
                quitCurrentObj = newObj;
            }
            if (Input.GetKeyUp(KeyCode.A) || RemoteControllInput.GetLeftKeyUp())
            {
                GameObject newObj = select.Localtion_Right(quitCurrentObj, quit_uiObj, "Quit");
                select.ScaleChange(quitCurrentObj, newObj);
                quitCurrentObj = newObj;
            }
        }

        if (currentUI.Equals(UIPage.bikeSelect))
        {
            if (Input.GetKeyUp(KeyCode.Escape) || RemoteControllInput.GetEscapUp())
            {
                goToMainMenu();
                currentUI = UIPage.mainMenu;
            }
        }
        if (currentUI.Equals(UIPage.sceneSelect))
        {
            if (Input.GetKeyUp(KeyCode.Escape) || RemoteControllInput.GetEscapUp())
            {
                goToMainMenu();
                currentUI = UIPage.mainMenu;
            }
        }
        if (currentUI.Equals(UIPage.levelSelect))
        {
            // Escape from level select goes straight to the main menu, not back to chapter select.
            if (Input.GetKeyUp(KeyCode.Escape) || RemoteControllInput.GetEscapUp())
            {
                goToMainMenu();
                currentUI = UIPage.mainMenu;
            }
        }
    }
    /// <summary>
    /// Opens the quit dialog with its second option focused; once currentUI is quit, Update handles
    /// the dialog's input.
    /// </summary>
    public void QuitUIShow()
    {
        QuitUI.SetActive(true);
        isQuit = true;
        quit_uiObj[1].GetComponent<Button>().Select();
        currentUI = UIPage.quit;
    }
    public void QuitGame()
    {
        QuitUI.SetActive(false);
        Application.Quit();
    }
    public void BackGame()
    {
        QuitUI.SetActive(false);
        isQuit = false;
        play.GetComponent<Button>().Select();
        currentUI = UIPage.mainMenu;
    }
    public void bikeSelectAction()
    {
        currentUI = UIPage.bikeSelect;
		// ButtonSounds is found by name on each call; if no such object exists, this throws.
		GameObject.Find("ButtonSounds").SendMessage("ClickSounds");
		GetComponent<AudioSource>().Play ();
		bikeSelectMenu.SetActive (true);
		// Focuses the first bike and makes Up from Back return to it.
		ChangeBackBtnSelectUp(bikeone);
		back.SetActive (true);
		totalPoints.SetActive (true);
		GameObject.Find("ButtonSounds").SendMessage("ClickSounds");
		title.SetActive (false);
		play.SetActive (false);
		bikeSelect.SetActive (false);
		soundOnOff.SetActive (false);
        quit.SetActive(false);
    }
    public void goToMainMenu()
    {
        currentUI = UIPage.mainMenu;
		GameObject.Find("ButtonSounds").SendMessage("ClickSounds");
		GetComponent<AudioSource>().Play ();
		bikeSelectMenu.SetActive (false);
		back.SetActive (false);
		totalPoints.SetActive (false);
		chapterSelect.SetActive (false);
        levelSelectChapter1.SetActive(false);
        levelSelectChapter2.SetActive(false);
		play.SetActive (true);
        // Selecting Play once it is shown means keyboard and remote focus land on a visible button
        // after the menu swaps.
        play.GetComponent<Button>().Select();
		bikeSelect.SetActive (true);
		soundOnOff.SetActive (true);
		title.SetActive (true);
        quit.SetActive(true);
    }

    public void soundOnOffAction()
    {
		GetComponent<AudioSource>().Play ();
        if (soundOnOffToggle.isOn)
        {
            soundOnOrOff = 1; 
            PlayerPrefs.SetInt("soundOnOff", soundOnOrOff);
            AudioListener.volume = 1f;
        }
        else
        {
            soundOnOrOff = 0;
            PlayerPrefs.SetInt("soundOnOff", soundOnOrOff);
            AudioListener.volume = 0f;
        }
    }
	
	public void playAction()
	{
        currentUI = UIPage.sceneSelect;
        GameObject.Find("ButtonSounds").SendMessage("ClickSounds");
		GetComponent<AudioSource>().Play ();
		bikeSelectMenu.SetActive (false);
		back.SetActive (true);
		totalPoints.SetActive (false);
		title.SetActive (false);
		chapterSelect.SetActive (true);
		ChangeBackBtnSelectUp(chapterOne);
		levelSelectChapter1.SetActive(false);
		play.SetActive (false);
		bikeSelect.SetActive (false);
		soundOnOff.SetActive (false);
		isMainmenu = false;
        quit.SetActive(false);
    }
    /// <summary>
    /// A chapterNo other than 1 or 2 only hides the chapter page.
    /// </summary>
    public void chapterSelectAction(int chapterNo)
    {
        currentUI = UIPage.levelSelect;
        GameObject.Find("ButtonSounds").SendMessage("ClickSounds");
        GetComponent<AudioSource>().Play();
        chapterSelect.SetActive(false);
		if (chapterNo == 1)
		{
            ChangeBackBtnSelectUp(level_1_1);
            // Activating the panel first matters: a LevelSelectMenu whose object has never been
            // active runs Awake on activation, which sets instance and previousObj before they are
            // read below.
            levelSelectChapter1.SetActive(true);
            print("@@@@@@@@@@@   " + LevelSelectMenu.instance.previousObj.name);
            LevelSelectMenu.instance.previousObj.transform.Find("button").GetComponent<Button>().Select();
        }
        if (chapterNo == 2)
        {
            ChangeBackBtnSelectUp(level_2_1);
            levelSelectChapter2.SetActive(true);
            LevelSelectMenu.instance.previousObj.transform.Find("button").GetComponent<Button>().Select();
        }
    }
    /// <summary>
    /// Selects Obj and rewrites the Back button's up-navigation through a copy of its Navigation
    /// struct, as LevelSelectMenu does.
    /// </summary>
    public void ChangeBackBtnSelectUp(GameObject Obj)
    {
        Obj.GetComponent<Button>().Select();
        Button back = this.back.GetComponent<Button>();

        Navigation mybackNavigation = back.navigation;
        mybackNavigation.selectOnUp = Obj.GetComponent<Button>();
        back.navigation = mybackNavigation;
    }
}

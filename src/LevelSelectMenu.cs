/*
 * Drives one chapter's level-select screen: it unlocks level buttons from saved progress, moves
 * the highlighted level left and right with keyboard or remote keys, and loads a level scene only
 * up to the highest unlocked number. myChapter picks which panel, child list and progress check
 * are used. The current object, previousObj and canLoadLevel are shared between Start, Update and
 * the UI callbacks. Awake publishes the component through the static instance and seeds
 * previousObj, so the main menu can focus a level button as soon as the panel is shown. Start then
 * rebuilds the child list and resets previousObj to its first entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class LevelSelectMenu : MonoBehaviour {

	public GameObject[] locks;
	public RectTransform levelSelectPanel;
	public int myChapter;
	public ScrollRect scr1;
	public ScrollRect scr2;
    [HideInInspector]
    public GameObject previousObj;
    /// <summary>
    /// Static and overwritten by every Awake, so with one component per chapter it refers to
    /// whichever woke last.
    /// </summary>
    [HideInInspector]
    public static LevelSelectMenu instance = null;
	/// <summary>
	/// Highest level number selectLevel will load; set by the progress check that Start runs.
	/// </summary>
	int canLoadLevel;
    public GameObject panel_1;
    public GameObject panel_2;
    public GameObject back;
    GameObject chap1_CurrentObj;
    GameObject chap2_CurrentObj;
    /// <summary>
    /// Children of the chapter panels in hierarchy order, filled only for the chapter this
    /// component serves.
    /// </summary>
    List<GameObject> chap1 = new List<GameObject>();
    List<GameObject> chap2 = new List<GameObject>();

    void Awake()
    {
        instance = this;
        if (myChapter == 1)
        {
            previousObj = panel_1.transform.GetChild(0).gameObject;
        }
        if (myChapter == 2)
        {
            previousObj = panel_2.transform.GetChild(0).gameObject;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Chapter 1's panel is put at a fixed start x before any navigation, whatever myChapter
        // is.
        panel_1.transform.localPosition = new Vector3(1660f, 15, 0);
        if (myChapter == 1)
        {
            for (int i = 0; i < panel_1.transform.childCount; i++)
            {

                chap1.Add(panel_1.transform.GetChild(i).gameObject);

            }
            chap1_CurrentObj = chap1[0];
            previousObj = chap1_CurrentObj;
            checkPlayerProgressChapter1();
        }
        
        if (myChapter == 2)
        {
            for (int i = 0; i < panel_2.transform.childCount; i++)
            {
                chap2.Add(panel_2.transform.GetChild(i).gameObject);

            }
            chap2_CurrentObj = chap2[0];
            previousObj = chap2_CurrentObj;
            checkPlayerProgressChapter2();
        }
	}
    // Update is called once per frame
    void Update()
    {
        if(myChapter == 1)
        {
            if (Input.GetKeyUp(KeyCode.D) || RemoteControllInput.GetRightKeyUp())
            {
                // At the last level Right does nothing, so Update never reaches the wrap-around in
                // Location_Change.
                if (chap1_CurrentObj == chap1[chap1.Count - 1])
                {
                    return;
                }
                chap1_CurrentObj = Location_Change(chap1_CurrentObj, chap1, "Right", chap1.Count);
                chap1_CurrentObj.transform.Find("button").GetComponent<Button>().Select();
                // The scroll velocity slides the content toward the new level; the check below
                // pins x at -3266 if the panel is already past that edge.
                scr1.velocity = new Vector2(-3090f, 0);
                if (panel_1.transform.localPosition.x <= -3266f)
                {
                    panel_1.transform.localPosition = new Vector3(-3266f,
                        panel_1.transform.localPosition.y, panel_1.transform.localPosition.z);
                }
                
            }
            if (Input.GetKeyUp(KeyCode.A) || RemoteControllInput.GetLeftKeyUp())
            {
                // At the first level Left does nothing; the check below pins x at 1600 on the
                // other side.
                if (chap1_CurrentObj == chap1[0])
                {
                    return;
                }
                chap1_CurrentObj = Location_Change(chap1_CurrentObj, chap1, "Left", chap1.Count);
                chap1_CurrentObj.transform.Find("button").GetComponent<Button>().Select();
                scr1.velocity = new Vector2(3100f, 0);
                if (panel_1.transform.localPosition.x >= 1600f)
                {
                    panel_1.transform.localPosition = new Vector3(1600f,
                        panel_1.transform.localPosition.y, panel_1.transform.localPosition.z);
                }
                
            }
            // Down records the highlighted level, so Up can return to it after focus has moved
            // below the row.
            if (Input.GetKeyUp(KeyCode.S) || RemoteControllInput.GetDownKeyUp())
            {
                previousObj = chap1_CurrentObj;
            }
            if (Input.GetKeyUp(KeyCode.W) || RemoteControllInput.GetUpKeyUp())
            {
                // Re-selects the remembered level and points the Back button's up-navigation at
                // it.
                ChangeBackBtnSelectUp(previousObj.transform.Find("button").gameObject);
            }

        }

        if (myChapter == 2)
        {
            if (Input.GetKeyUp(KeyCode.D) || RemoteControllInput.GetRightKeyUp())
            {
                print("myChapter == 2");
                if (chap2_CurrentObj == chap2[chap2.Count - 1])
                {
                    print(chap2_CurrentObj.name);
                    return;
                }
                chap2_CurrentObj = Location_Change(chap2_CurrentObj, chap2, "Right", chap2.Count);
                chap2_CurrentObj.transform.Find("button").GetComponent<Button>().Select();
                // Chapter 2 uses its own scroll rect, speed and edge limits of -2530 and 1440.
                scr2.velocity = new Vector2(-3048f, 0);
                if (panel_2.transform.localPosition.x <= -2530f)
                {
                    panel_2.transform.localPosition = new Vector3(-2530f,
                        panel_2.transform.localPosition.y, panel_2.transform.localPosition.z);
                }
                
            }
            if (Input.GetKeyUp(KeyCode.A) || RemoteControllInput.GetLeftKeyUp())
            {
                if (chap2_CurrentObj == chap2[0])
                {
                    print(chap2_CurrentObj.name);
                    return;
                }
                chap2_CurrentObj = Location_Change(chap2_CurrentObj, chap2, "Left", chap2.Count);
                chap2_CurrentObj.transform.Find("button").GetComponent<Button>().Select();
                scr2.velocity = new Vector2(3048f, 0);
                if (panel_2.transform.localPosition.x >= 1440f)
                {
                    panel_2.transform.localPosition = new Vector3(1440f,
                        panel_2.transform.localPosition.y, panel_2.transform.localPosition.z);
                }
                
            }
            if (Input.GetKeyUp(KeyCode.S) || RemoteControllInput.GetDownKeyUp())
            {
                previousObj = chap2_CurrentObj;
            }
            if (Input.GetKeyUp(KeyCode.W) || RemoteControllInput.GetUpKeyUp())
            {
                ChangeBackBtnSelectUp(previousObj.transform.Find("button").gameObject);
            }
            
        }
    }
    /// <summary>
    /// Navigation is a struct, so it is copied, edited and assigned back for the Back button to
    /// pick up the new up target.
    /// </summary>
    public void ChangeBackBtnSelectUp(GameObject Obj)
    {
        Obj.GetComponent<Button>().Select();
        Button back = this.back.GetComponent<Button>();

        Navigation mybackNavigation = back.navigation;
        mybackNavigation.selectOnUp = Obj.GetComponent<Button>();
        back.navigation = mybackNavigation;
    }
    /// <summary>
    /// Wraps to the end: with Length 5, index 0 gives 4 and index 3 gives 2.
    /// </summary>
    int LeftIndex(int index, int Length)
    {
        if (index == 0)
        {
            return Length - 1;
        }
        else
        {
            return index - 1;
        }
    }
    /// <summary>
    /// Wraps to the start: with Length 5, index 4 gives 0 and index 1 gives 2.
    /// </summary>
    int RightIndex(int index, int Length)
    {
        if (index == Length - 1)
        {
            return 0;
        }
        else
        {
            return index + 1;
        }
    }
    /// <summary>
    /// Finds Obj's position by reference and returns its neighbour in the given direction. Obj
    /// comes back unchanged if it is not in the list or if action is neither "Left" nor "Right".
    /// Length sets the wrap point, and every caller here passes the list count.
    /// </summary>
    GameObject Location_Change(GameObject Obj, List<GameObject> arr_uiObj, string action, int Length)
    {
        for (int i = 0; i < arr_uiObj.Count; i++)
        {
            if (arr_uiObj[i] == Obj)
            {
                print("Index = " + i);
                if (action.Equals("Left"))
                {
                    return arr_uiObj[LeftIndex(i, Length)];
                }
                else if (action.Equals("Right"))
                {
                    return arr_uiObj[RightIndex(i, Length)];
                }
            }
        }
        return Obj;
    }
    /// <summary>
    /// Scans the saved keys level1 to level18. Each key found raises canLoadLevel by one and hides
    /// the next lock in array order, whatever the level number. With level1 and level2 saved,
    /// canLoadLevel becomes 3 and locks[0] and locks[1] are hidden, so levels 1 to 3 can be loaded.
    /// </summary>
    private void checkPlayerProgressChapter1()
    {
		
		string levelToCheck;
		int lockCounter = 0;
		canLoadLevel = 1;
		// locks needs at least as many entries as keys found, up to 18.
		for (int i = 1; i <= 18; i++) 
		{

			levelToCheck = "level" + i;

			if(PlayerPrefs.HasKey(levelToCheck))
			{

				canLoadLevel = canLoadLevel + 1;
				locks[lockCounter].SetActive(false);
				lockCounter++;
			}
		}
	}

	/// <summary>
	/// Same counting for chapter 2, starting at 18 and testing keys level18 to level28 for levels
	/// 19 to 29, so finishing level 18 unlocks level 19. Each found key also moves levelSelectPanel
	/// to a fixed x for that level, and the last key found decides where the panel rests. With
	/// level18 and level19 saved, canLoadLevel is 20 and the panel ends at the offset for i = 20.
	/// </summary>
	private void checkPlayerProgressChapter2()
	{
		
		Vector3 currentPanel = levelSelectPanel.transform.localPosition;
        string levelToCheck;
		int lockCounter = 0;
		canLoadLevel = 18;
		for (int i = 19; i <= 29; i++) 
		{

            // Checks the previous level's key: i = 19 tests level18.
            levelToCheck = "level" + (i-1);

			if(PlayerPrefs.HasKey(levelToCheck))
			{

				canLoadLevel++;
				locks[lockCounter].SetActive(false);
				lockCounter++;
				switch(i) {
				case 19:
					currentPanel.x = 1379.146f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
				case 20:
					currentPanel.x = 1102.98f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
				case 21:
					currentPanel.x = 783.2119f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
				case 22:
					currentPanel.x = 479.6494f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
				case 23:
					currentPanel.x = 179.237f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
				case 24:
					currentPanel.x = -122.4254f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
				case 25:
					currentPanel.x = -440.7989f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
				case 26:
					currentPanel.x = -733.9576f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
				case 27:
					currentPanel.x = -1043.103f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
				case 28:
					currentPanel.x = -1339.368f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
				case 29:
					currentPanel.x = -1608.613f;
					levelSelectPanel.transform.localPosition = currentPanel;
					break;
					default:
					break;
				}
			}
		}
	}

	public void selectLevel(int levelNo)
	{
		Debug.Log (levelNo);
		string autoLevel = "level";

		// Levels above canLoadLevel are ignored. An allowed level loads the scene named "level"
		// plus the number, so levelNo 5 loads "level5".
		if(levelNo <= canLoadLevel)
		{
			autoLevel = autoLevel + levelNo;
			Debug.Log (autoLevel);
			Application.LoadLevel(autoLevel);
		}

	}
}

/*
 * Shows which of three bikes is chosen and which are unlocked, using the saved total score and
 * saved bike choice from PlayerPrefs. Start reads the total once and hides the lock and point-cost
 * objects of each bike whose threshold it reaches. It then restores the saved choice by toggling
 * the three selection markers and shifting the selection panel. The selectBike methods are UI
 * callbacks that save a new choice; bikes 2 and 3 accept it only when the cached total reaches
 * their threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class BikeSelectMenuScript : MonoBehaviour {

	public ScoreKeeperScript scoreKeeper;
	/// <summary>
	/// Unlock thresholds compared with the saved total using &gt;=, so a total of 6000 unlocks bike
	/// 2 but not bike 3.
	/// </summary>
	private int unlockBike2Points = 5000;
	private int unlockBike3Points = 8000;
	public GameObject bike1Selected;
	public GameObject bike2Selected;
	public GameObject bike3Selected;
	public GameObject bike2lock;
	public GameObject bike3lock;
	public GameObject bike2points;
	public GameObject bike3points;
	public RectTransform bikeSelectionPanel;
	private int totalScore;

    GameObject[] bike_uiObj = new GameObject[3];
    GameObject currentObj;
    GameObject contentObj;
    Vector3 targetPos;
    Vector3 startPos;
    bool isMove = false;
    int index = 0;
    ScrollRect scr;

    void Awake()
    {
		// Gives the first bike button focus so keyboard or remote navigation starts there.
		transform.Find ("Panel_parent/Panel/bikeone").GetComponent<Button> ().Select();
        scr = GetComponent<ScrollRect>();
	}
	// Use this for initialization
	void Start () {
        contentObj = transform.Find("Panel_parent").gameObject;

        startPos = contentObj.transform.localPosition;

        for (int i = 0; i < bike_uiObj.Length; i++)
        {

            // Takes the first three children of the bike panel in hierarchy order; with fewer than
            // three children GetChild throws here.
            bike_uiObj[i] = transform.Find("Panel_parent/Panel").GetChild(i).gameObject;

        }

        currentObj = bike_uiObj[0];

        // GetInt yields 0 when no total has been saved, so a fresh install keeps both locks
        // visible.
        totalScore = PlayerPrefs.GetInt("totalScore");

		Debug.Log (":"+totalScore);

		if(totalScore>=unlockBike2Points)
		{
			bike2points.SetActive(false);
			bike2lock.SetActive(false);
		}
		if(totalScore>=unlockBike3Points)
		{
			bike3points.SetActive(false);
			bike3lock.SetActive(false);
		}


		if(PlayerPrefs.HasKey ("selectedBike"))
		{
			
			// Copied so only x changes: bike 1 leaves the panel where it is, while bikes 2 and 3
			// shift it to fixed offsets.
			Vector3 currentBikeSelectPanel = bikeSelectionPanel.transform.localPosition;
			
			int selectedBike = PlayerPrefs.GetInt ("selectedBike");
			if(selectedBike == 1)
			{
				bike1Selected.SetActive(true);
				bike2Selected.SetActive(false);
				bike3Selected.SetActive(false);
			}
			
			if(selectedBike == 2)
			{
				bike1Selected.SetActive(false);
				bike2Selected.SetActive(true);
				bike3Selected.SetActive(false);
				currentBikeSelectPanel.x = -100.2174f;
				bikeSelectionPanel.transform.localPosition = currentBikeSelectPanel;
			}
			
			if(selectedBike == 3)
			{
				bike1Selected.SetActive(false);
				bike2Selected.SetActive(false);
				bike3Selected.SetActive(true);
				currentBikeSelectPanel.x = -234.5015f;
				bikeSelectionPanel.transform.localPosition = currentBikeSelectPanel;
			}
		}
		else
		{
			// With nothing saved, bike 1 becomes the stored default and the markers are left as
			// they are.
			PlayerPrefs.SetInt("selectedBike",1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void selectBike1()
	{
		PlayerPrefs.SetInt("selectedBike",1);
		bike1Selected.SetActive(true);
		bike2Selected.SetActive(false);
		bike3Selected.SetActive(false);
	}

	public void selectBike2()
	{
		// Uses the total cached in Start, so changes to the saved total after Start are not seen
		// here.
		if (totalScore >= unlockBike2Points) 
		{
			PlayerPrefs.SetInt("selectedBike",2);
			bike1Selected.SetActive(false);
			bike2Selected.SetActive(true);
			bike3Selected.SetActive(false);
		}
	}

	public void selectBike3()
	{
		if (totalScore >= unlockBike3Points) 
		{
			PlayerPrefs.SetInt("selectedBike",3);
			bike1Selected.SetActive(false);
			bike2Selected.SetActive(false);
			bike3Selected.SetActive(true);
		}
	}
}

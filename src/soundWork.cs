using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class soundWork : MonoBehaviour {
    public AudioClip bgGames;
    public AudioClip ReadyGo;

    public GameObject hudController;

    // 暂停按钮
    private GameObject PauseButton;

	// Use this for initialization
	void Start () {
        // The pause button is found by its path under Canvas, so renaming or moving it breaks
        // this; Transform.Find also finds it while it is hidden.
        PauseButton = GameObject.Find("Canvas").transform.Find("pauseresume/Checkmark").gameObject;

        this.GetComponent<AudioSource>().clip = ReadyGo;
        this.GetComponent<AudioSource>().Play();

        // The ready-go clip plays for three seconds before the HUD and looping music begin.
        Invoke("StartAgain", 3);
	}

    /// <summary>
    /// Shows the HUD and pause button only after the start-up sound, so pausing is not offered
    /// during the countdown.
    /// </summary>
    private void StartAgain() {
        this.hudController.SetActive(true);         // 显示暂停按钮
        PauseButton.SetActive(true);                // 暂停按钮显示

        this.GetComponent<AudioSource>().clip = bgGames;
        this.GetComponent<AudioSource>().loop = true;
        this.GetComponent<AudioSource>().Play();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}

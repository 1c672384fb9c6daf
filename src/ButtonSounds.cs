using UnityEngine;

/// <summary>
/// Shared click player reached by SendMessage("ClickSounds") on the object named "ButtonSounds".
/// </summary>
public class ButtonSounds : MonoBehaviour {
	public AudioClip buttonSounds;
	public AudioClip LoseSound;
	// Use this for initialization
	void Start () {
	
	}
	public void ClickSounds()
	{
		// Swaps the clip each time, cutting off any sound this AudioSource is already playing.
		gameObject.GetComponent<AudioSource>().clip = buttonSounds;
		gameObject.GetComponent<AudioSource>().Play();
	}
	public void LoseSoundPlay()
	{
		gameObject.GetComponent<AudioSource>().clip = LoseSound;
		gameObject.GetComponent<AudioSource>().Play();
	}
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Handles main-menu buttons: each plays a touch sound at the main camera before loading level
 * select, opening a store page, quitting or toggling volume.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    public AudioClip Sound_Touch;
    public Allads AlladsObj;
	// Use this for initialization
	void Start () {

        // Replaces any inspector value with the Allads found in the scene; PlayButton needs it to
        // be non-null.
        AlladsObj = FindObjectOfType(typeof(Allads)) as Allads;
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Play_Click()
    {

        AudioSource.PlayClipAtPoint(Sound_Touch, Camera.main.transform.position);
    }

	public void PlayButton()
    {

        Play_Click();
        AlladsObj.Admobint();
        Application.LoadLevel("LevelSelect");
    }

    public void RateButton()
    {
        Play_Click();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralvalio.anacondasnake");
    }

    public void MoreGames()
    {
        Play_Click();
        Application.OpenURL("https://play.google.com/store/search?q=ralvalio");
    }

    public void ExitButton()
    {
        Play_Click();
        Application.Quit();
    }

    public void VolumeButton()
    {
        Play_Click();
        // Any volume above zero becomes 0, and 0 becomes 1.
        AudioListener.volume = AudioListener.volume > 0 ? 0 : 1;
    }
}

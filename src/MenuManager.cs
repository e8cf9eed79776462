/*
 * Sets up the menu scene: marks the menu as shown for SplashScript, applies the saved sound
 * setting and schedules a call two seconds later.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public GameObject menuPanel;
    public GameObject levelSelectionPanel;
    public GameObject SoundOff;
    public  Texture[] levelTextures;
    public Texture imageContainer;
	// Use this for initialization
    void Start()
    {

        SplashScript.isMenuShown = true;
        float sound_value = PlayerPrefs.GetFloat("SoundValue", 1);
        // Any stored value other than exactly 1 mutes audio and shows the sound-off indicator.
        if (sound_value == 1)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
            SoundOff.SetActive(true);
        }




        Invoke("ShowUnityAddd", 2);

    }

    void ShowUnityAddd()
    {
    }

	// Update is called once per frame
	void Update () {
	}

   
}

/*
 * Shows asynchronous scene-load progress as a fill bar and a percentage, loading the scene that
 * sits a stored offset after the current one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;



public class SplashScript : MonoBehaviour
{

    public Image filler;
    public Text percentageLabel;
    float value;

    int levelNumberNeedToLoad;

    public static bool isMenuShown = false;
    // Use this for initialization

    void Awake()
    {
        levelNumberNeedToLoad = PlayerPrefs.GetInt("SelectedSceneNumber");

    }
    void Start()
    {
        if (isMenuShown)
        {
            print(isMenuShown);
        }
        else
        {
            // Until MenuManager has run once in this session, the static flag is false and the
            // offset is forced to 1, the next scene.
            levelNumberNeedToLoad = 1;
        }
        
        value = 0;
        StartCoroutine(LoadSelectedScene());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator LoadSelectedScene()
    {
        AsyncOperation async = Application.LoadLevelAsync(Application.loadedLevel + levelNumberNeedToLoad);
        while (!async.isDone)
        {
            // progress runs from 0 to 1, so 0.45 shows as 45.
            percentageLabel.text = ((int)(async.progress * 100)).ToString();
            filler.fillAmount = async.progress;
            yield return 0;
        }

    }


}

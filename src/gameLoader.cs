/*
 * Runs a loading screen: releasing Space once starts a timed series of status messages, then loads
 * the scene with the set build index asynchronously while the status text blinks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class gameLoader : MonoBehaviour
{
    bool loadScene = false;

    [SerializeField]
    private int scene;

    [SerializeField]
    private Text loadingText;

    // Update is called once per frame
    void Update()
    {
        // The flag makes later presses do nothing, so the coroutine runs only once.
        if (Input.GetKeyUp(KeyCode.Space) && loadScene == false)
        {
            loadScene = true;
            loadingText.text = "Loading...";

            StartCoroutine(LoadNewScene());

        }

        if (loadScene == true)
        {
            // Alpha rises from 0 to 1 over one second and falls back over the next.
            loadingText.color = new Color(loadingText.color.r, loadingText.color.g, loadingText.color.b, Mathf.PingPong(Time.time, 1));
        }
    }

    IEnumerator LoadNewScene()
    {
        yield return new WaitForSeconds(2);

        loadingText.text = "Generating Asteroids";

        yield return new WaitForSeconds(4);

        loadingText.text = "Generating Planets";

        yield return new WaitForSeconds(2);

        AsyncOperation async = Application.LoadLevelAsync(scene);

        while (!async.isDone)
        {
            yield return null;
        }

    }
    
}

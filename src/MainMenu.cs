/*
 * Sets time to normal speed on start and loads the Garage scene asynchronously, checking once per
 * frame until it finishes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class MainMenu : MonoBehaviour
{
	
	//Load the Level with the start Action
    void Start()
    {
		Time.timeScale = 1;
		StartCoroutine (LoadNewScene ());
    }
    void Update()
    {

    }
    IEnumerator LoadNewScene()
    {
		AsyncOperation async = SceneManager.LoadSceneAsync("Garage");
		while (!async.isDone) 
		{
			yield return null;
		}
    }
}

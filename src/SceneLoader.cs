/*
 * Shows a pulsing "Loading..." label and, after three seconds, loads the scene at build index
 * scene asynchronously. The loadScene flag makes Update start the coroutine only once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SceneLoader : MonoBehaviour {
	
	private bool loadScene =false;
	[SerializeField]
	public int scene;
	[SerializeField]
	public Text loadingText;
	// Update is called once per frame
	void Update () {
		
		
		if (!loadScene)
		{
			loadScene = true;
			
			loadingText.text = "Loading...";
			
			StartCoroutine (LoadNewScene ());
		}
		
		if (loadScene == true)
		{   //결정됐을 때
			// PingPong over Time.time sweeps alpha 0 to 1 and back every two seconds, e.g. 0.5 at
			// both 0.5s and 1.5s.
			loadingText.color = new Color(loadingText.color.r,loadingText.color.g,loadingText.color.b, Mathf.PingPong(Time.time,1));
		}
	}
	
	IEnumerator LoadNewScene()
	{
		yield return new WaitForSeconds (3);
		
		AsyncOperation async = Application.LoadLevelAsync (scene);
		
		while (!async.isDone)
		{
			yield return null;
		}
	}
}

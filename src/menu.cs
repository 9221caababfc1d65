using UnityEngine;
using UnityEngine.UI;

public class menu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Button handler that opens the song list scene.
	/// </summary>
	public void PlayGame(){
		Application.LoadLevel ("song_list");
	}

	/// <summary>
	/// Button handler that quits the application.
	/// </summary>
	public void ExitGame(){
		Application.Quit ();
	}
}

/*
 * Shows the pause and end-of-song screens. Start hides three objects found by name, Escape or
 * joystick 8 pauses, and Space or joystick 9 resumes. The score menu appears when elapsed time
 * reaches the song length plus 4 seconds.
 */
using UnityEngine;

public class pause : MonoBehaviour {

	GameObject Pause;
	GameObject PauseMenu;
	GameObject ScoreMenu;
	bool paused;
	float waktu;
	
	void Start () {
		Pause = GameObject.Find ("Panel");
		PauseMenu = GameObject.Find ("Pause Menu");
		ScoreMenu = GameObject.Find ("Score Menu");
		Pause.SetActive (false);
		PauseMenu.SetActive (false);
		ScoreMenu.SetActive (false);
		
	} 
	
	// Update is called once per frame
	void Update () {
		waktu = waktu + Time.deltaTime;
		
		if (Input.GetKey(KeyCode.Escape)||Input.GetKey(KeyCode.JoystickButton8)) {
			Paus();
		}

		if (Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.JoystickButton9)) {
			UnPaus();
		}
		
		// Both sides round to whole seconds with an F suffix, so a length of 61 gives 65F, which
		// matches while waktu is about 64.5 to 65.5. Waktu stops growing while timeScale is 0.
		if (waktu.ToString ("0F") == (SongList.SelectedAudioLength + 4).ToString ("0F")) {
						Pause.SetActive (true);
						ScoreMenu.SetActive (true);
		}
	}

	public void Paus(){
		paused = togglePause (false);
		song.LaguSource.Pause ();
		ScoreMenu.SetActive (false);
		Pause.SetActive (true);
		PauseMenu.SetActive (true);
	}

	public void UnPaus(){
		paused = togglePause (true);
		song.LaguSource.UnPause ();
		ScoreMenu.SetActive (false);
		Pause.SetActive (false);
		PauseMenu.SetActive (false);
	}

	public void Home(){
		// Time.timeScale is global, so it is reset here so the loaded scene does not start frozen.
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}

	public void Retry(){
		Time.timeScale = 1;
		Application.LoadLevel ("main");
	}

	public void toSongList(){
		Time.timeScale = 1;
		Application.LoadLevel ("song_list");
	}
	

	/// <summary>
	/// Returns the new paused state: true after freezing time and false after resuming.
	/// </summary>
	public bool togglePause(bool resume){
		if (resume) {
			Time.timeScale = 1;
			return false;
		} else {
			Time.timeScale = 0;
			return true;
				}
	}
}

/*
 * Shows the static Score in this object's Text and writes it to PlayerPrefs under the selected
 * title when it beats the value read at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour {

	Text Kata;
	public static int Score;
	public static int ScoreLocal;
	
	void Start () {
		Kata = GetComponent<Text> ();
		ScoreLocal = PlayerPrefs.GetInt (SongList.SelectedTitle);
	}
	
	// Update is called once per frame
	void Update () {
		Kata.text = Score.ToString ();
		
		if (ScoreLocal < Score) {
			PlayerPrefs.SetInt(SongList.SelectedTitle,Score);
		}

		
		
	}
}

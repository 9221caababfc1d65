/*
 * Scores a hit when a push lands while a Player-tagged collider is inside this trigger: that
 * object is destroyed, particles play and score.Score gains 10. A push can come from key A,
 * joystick button 4 or a FingerTip trigger. A push also drives the pushed animation on the object
 * tagged List and sets song.Iya. The cheat flag blocks scoring while timePush equals timeTekan,
 * and it clears only in a frame with no push.
 */
using UnityEngine;

public class button1 : MonoBehaviour
{
	bool tekan;
	bool cheat;
	GameObject[] objek;
	
	Animator anim;
	/// <summary>
	/// Static, so every button1 instance reads and clears the same flag.
	/// </summary>
	public static bool push=false;
	Collider target;
	public static bool ya;
	public AudioClip Miss;
	public static AudioSource Source;
	ParticleSystem partikel;
	
	float timePush;
	float timeTekan;
	float waktu;
	
	void Start ()
	{
		GameObject key = GameObject.FindGameObjectWithTag ("List");
		anim = key.GetComponentInChildren<Animator> ();
		partikel = this.GetComponentInChildren<ParticleSystem> ();
		// Also static; OnTriggerStay stops this miss sound while a Player collider is inside.
		Source = this.GetComponentInParent<AudioSource>();
		Source.clip = Miss;
	}
	
	// Update is called once per frame
	void Update ()
	{
		waktu = waktu + Time.deltaTime;
		if (Input.GetKey (KeyCode.A)||Input.GetKey(KeyCode.JoystickButton4)) {
			push = true;
		}
		
		if(timePush == timeTekan){
			cheat = true;
		}

		 
		if (push == true) {
			timePush = waktu;
			anim.SetBool ("pushed", true);
	
			if (tekan == true && cheat==false) {
				Object.Destroy (target.gameObject);
				Debug.Log ("yes");
				partikel.Play ();
				tekan = false;
				score.Score = score.Score + 10;
				push = false;
				song.Iya = true;
				
			} else {
				push = false;
				song.Iya = true;
			}

					
		} else {
			anim.SetBool ("pushed", false);
			cheat = false;
			song.Iya = false;
											
		}
				
	}
	
	void OnTriggerStay (Collider col)
	{
		if (col.tag == "Player") {
			Source.Stop();
			target = col;
			tekan = true;
		} 
			
		if (col.tag == "FingerTip") {
			push = true;
		}
	}
		
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			timeTekan = waktu;
				
		}
	}
		
	void OnTriggerExit (Collider col)
	{
		if (col.tag == "Player") {
			tekan = false;
				
		}
	}
}

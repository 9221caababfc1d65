using UnityEngine;

/// <summary>
/// Scores a hit when a push from key G, joystick button 2 or a FingerTip trigger lands while a
/// Player-tagged collider is inside this trigger: the object is destroyed, particles play and
/// score.Score gains 10. The pushed animation lives on the object tagged List5.
/// </summary>
public class button5 : MonoBehaviour
{
	bool tekan;
	bool cheat;
	GameObject[] objek;
	
	Animator anim;
	public static bool push=false;
	Collider target;
	public static bool ya;
	ParticleSystem partikel;
	
	float timePush;
	float timeTekan;
	float waktu;
	
	void Start ()
	{
		GameObject key = GameObject.FindGameObjectWithTag ("List5");
		anim = key.GetComponentInChildren<Animator> ();
		partikel = this.GetComponentInChildren<ParticleSystem> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		waktu = waktu + Time.deltaTime;
		if (Input.GetKey (KeyCode.G)||Input.GetKey(KeyCode.JoystickButton2)) {
			push = true;
		}
		// Matching stamps mean the push and the Player's entry read the same waktu, and cheat then
		// blocks the hit until a frame with no push.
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
				
			}
			push = false;
			song.Iya = true;
					
		} else {
			anim.SetBool ("pushed", false);
			
			cheat = false;
			song.Iya = false;
				
		}
		
	}
		
	
	/// <summary>
	/// Records the latest Player collider as the object a hit will destroy.
	/// </summary>
	void OnTriggerStay (Collider col)
	{
		if (col.tag == "Player") {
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

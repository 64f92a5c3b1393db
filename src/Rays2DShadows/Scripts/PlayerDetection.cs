/*
 * Detects when the player's trigger overlaps an object tagged "Item", shows the buttonE prompt
 * while it does, and records that item so other code can read hitSomething, objName and
 * actualObject through the getters. Separately, named coroutines play timed sequences on the
 * shared spriteObject and AudioSource. Each sequence shows the image, swaps its sprite and plays
 * one-shot clips after fixed waits, then hides it. Sequences are started by string name, so
 * MedicineScriptClips can stop QuickTimeScriptClips by that same name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerDetection : MonoBehaviour {

	/// <summary>
	/// Must carry an Image component. Every sequence swaps its sprite, and all of them except
	/// GameOverClips hide it again at the end.
	/// </summary>
	public GameObject spriteObject;

	/// <summary>
	/// The arrays are read at fixed indices. goodClips needs at least 10 entries (index 9), and
	/// badClips at least 8 (index 7 in GameOverClips). With fewer, an IndexOutOfRangeException is
	/// thrown.
	/// </summary>
	public AudioClip[] goodClips;
	public AudioClip[] badClips;

	/// <summary>
	/// goodSprite needs at least 9 entries (index 8), and badSprite at least 6 (index 5).
	/// </summary>
	public Sprite[] goodSprite;
	public Sprite[] badSprite;

	/// <summary>
	/// These are set on entering an Item trigger and are not cleared on exit. They keep the last
	/// item until another Item is entered.
	/// </summary>
	private string objName = string.Empty;
	private bool hitSomething = false;
	private GameObject actualObject;

	public GameObject buttonE;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true on every frame that E is held. The prompt hides at once and stays hidden
		// until the next Item trigger entry turns it back on.
		if (Input.GetKey (KeyCode.E)) {
			buttonE.SetActive(false);
		}
	}

	/// <summary>
	/// Colliders with any other tag leave the prompt and the stored item untouched.
	/// </summary>
	void OnTriggerEnter(Collider collider){
		if (collider.tag.Equals ("Item")) {
			buttonE.SetActive(true);


			hitSomething = true;
			objName = collider.name;
			actualObject = collider.gameObject;


		}
	}

	/// <summary>
	/// This runs for any collider that leaves, not only Items. Leaving another trigger also hides
	/// the prompt and clears hitSomething.
	/// </summary>
	void OnTriggerExit(Collider collider){
		buttonE.SetActive(false);
		hitSomething = false;
	}

	public void FirstClips(){
		// Starting the coroutine by string lets it be stopped by the same string later.
		StartCoroutine ("FirstScriptClips");
	}

	public void SecondClips(){
		StartCoroutine ("SecondScriptClips");
	}

	/// <summary>
	/// Timeline: goodClips[0] at 0 s, badClips[0] at 6 s, goodClips[1] at 11 s, and the image hides
	/// at 14 s. PlayOneShot does not cut earlier clips.
	/// </summary>
	IEnumerator FirstScriptClips(){
		spriteObject.SetActive (true);
		GetComponent<AudioSource>().PlayOneShot (goodClips [0]);
		spriteObject.GetComponent<Image>().sprite = goodSprite[0]; 

		yield return new WaitForSeconds (6);
		GetComponent<AudioSource>().PlayOneShot (badClips [0]);
		spriteObject.GetComponent<Image>().sprite = badSprite[0]; 

		yield return new WaitForSeconds (5);
		GetComponent<AudioSource>().PlayOneShot (goodClips [1]);
		spriteObject.GetComponent<Image>().sprite = goodSprite[1]; 

		yield return new WaitForSeconds (3);
		spriteObject.SetActive (false);
	}

	/// <summary>
	/// Timeline: goodClips[2] at 0 s, badClips[1] at 15 s, goodClips[3] at 24 s, and the image
	/// hides at 27 s.
	/// </summary>
	IEnumerator SecondScriptClips(){
		spriteObject.SetActive (true);
		GetComponent<AudioSource>().PlayOneShot (goodClips [2]);
		spriteObject.GetComponent<Image>().sprite = goodSprite[2]; 

		yield return new WaitForSeconds (15);

		GetComponent<AudioSource>().PlayOneShot (badClips [1]);
		spriteObject.GetComponent<Image>().sprite = badSprite[1]; 

		yield return new WaitForSeconds (9);
		GetComponent<AudioSource>().PlayOneShot (goodClips [3]);
		spriteObject.GetComponent<Image>().sprite = goodSprite[3]; 

		yield return new WaitForSeconds (3);
		spriteObject.SetActive (false);

	}

	public void QuickTime(){
		StartCoroutine ("QuickTimeScriptClips");
	}

	/// <summary>
	/// The image appears only after a 2 s delay. goodClips[4] plays at 2 s, badClips[2] at 5.5 s,
	/// and the image hides at 8.5 s.
	/// </summary>
	IEnumerator QuickTimeScriptClips(){
		yield return new WaitForSeconds (2);
		spriteObject.SetActive (true);
		GetComponent<AudioSource>().PlayOneShot (goodClips [4]);
		spriteObject.GetComponent<Image>().sprite = goodSprite[4]; 


		yield return new WaitForSeconds (3.5f);
		GetComponent<AudioSource>().PlayOneShot (badClips [2]);
		spriteObject.GetComponent<Image>().sprite = badSprite[2]; 

		yield return new WaitForSeconds (3);
		spriteObject.SetActive (false);
	}

	public void MedicineClips(){
		StartCoroutine ("MedicineScriptClips");
	}
	
	/// <summary>
	/// The quick-time sequence is stopped first, and AudioSource.Stop cuts its one-shot sounds
	/// still playing. The medicine timeline then runs at 2, 7, 11 and 16 s, and the image hides at
	/// 19 s.
	/// </summary>
	IEnumerator MedicineScriptClips(){
		StopCoroutine ("QuickTimeScriptClips");
		GetComponent<AudioSource> ().Stop ();

		yield return new WaitForSeconds (2);
		spriteObject.SetActive (true);
		GetComponent<AudioSource>().PlayOneShot (goodClips [5]);
		spriteObject.GetComponent<Image>().sprite = goodSprite[5];

		yield return new WaitForSeconds (5);
		GetComponent<AudioSource>().PlayOneShot (badClips [3]);
		spriteObject.GetComponent<Image>().sprite = badSprite[3]; 

		yield return new WaitForSeconds (4);
		GetComponent<AudioSource>().PlayOneShot (goodClips [6]);
		spriteObject.GetComponent<Image>().sprite = goodSprite[6]; 

		yield return new WaitForSeconds (5);
		GetComponent<AudioSource>().PlayOneShot (badClips [4]);
		spriteObject.GetComponent<Image>().sprite = badSprite[4]; 

		yield return new WaitForSeconds (3);
		spriteObject.SetActive (false);

	}

	public void SheIsAliveClips(){
		StartCoroutine ("SheIsAliveScriptClips");
	}

	/// <summary>
	/// Clip and sprite indices are offset by one here: goodClips[8] pairs with goodSprite[7], and
	/// goodClips[9] with goodSprite[8].
	/// </summary>
	IEnumerator SheIsAliveScriptClips(){
		spriteObject.SetActive (true);
		GetComponent<AudioSource>().PlayOneShot (goodClips [8]);
		spriteObject.GetComponent<Image>().sprite = goodSprite[7];


		yield return new WaitForSeconds (7.5f);
		GetComponent<AudioSource>().PlayOneShot (goodClips [9]);
		spriteObject.GetComponent<Image>().sprite = goodSprite[8]; 

		yield return new WaitForSeconds (3);
		spriteObject.SetActive (false);
	}

	/// <summary>
	/// This plays at once, with no coroutine, and leaves spriteObject shown.
	/// </summary>
	public void GameOverClips(){
		spriteObject.SetActive (true);
		GetComponent<AudioSource>().PlayOneShot (badClips [7]);
		spriteObject.GetComponent<Image>().sprite = badSprite[5]; 
	}

	public bool GetHitSomething(){
		return hitSomething;
	}
	
	public string GetObjeName(){
		return objName;
	}

	/// <summary>
	/// The item is deactivated, not destroyed. A NullReferenceException is thrown if no Item
	/// trigger has been entered yet.
	/// </summary>
	public void DestroyItem(){
		actualObject.SetActive (false);
	}
}

/*
 * Runs a quick-time event chain. SetTimeRange turns the anxiety level into a response window and
 * shows a random button from spritesButton. Update then waits for the key or left click whose name
 * matches that button. A correct press stops the CountDown coroutine and counts toward
 * totalNumberAction; reaching that count latches success. A timeout raises anxiety and notifies
 * GameLogic, then either shows the next button or latches failure once anxiety exceeds maxAnxiety.
 * Callers poll GetSuccess and GetFailure, which reset on read.
 */
using UnityEngine;
using System.Collections;

public class QuickTimeEventLogic : MonoBehaviour {

	public GameObject[] spritesButton;
	public int totalNumberAction;
	/// <summary>
	/// This is a static pause between prompts, shared by every instance.
	/// </summary>
	private static float waitingTime = 0.2f;
	public GameObject gameLogic;

	private string actualString = string.Empty;
	private float currentAnxiety;
	private float timeRange; 
	private int currentNumberOfAction;
	private bool canPress, success, failure;
	private GameObject actualButton;
	public int maxAnxiety;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// canPress makes sure only one press counts per prompt. Wrong keys are ignored and carry
		// no penalty.
		if (canPress) {
			if (Input.GetKeyDown (KeyCode.W) && actualString.Equals ("W")) {
				// Stopping CountDown first keeps the timeout from also firing for a prompt that
				// was already answered.
				StopCoroutine ("CountDown");
				StartCoroutine ("TimeSuccess");
				return;
			} else if (Input.GetKeyDown (KeyCode.A) && actualString.Equals ("A")) {
				StopCoroutine ("CountDown");
				StartCoroutine ("TimeSuccess");
				return;
			} else if (Input.GetKeyDown (KeyCode.S) && actualString.Equals ("S")) {
				StopCoroutine ("CountDown");
				StartCoroutine ("TimeSuccess");
				return;
			} else if (Input.GetKeyDown (KeyCode.D) && actualString.Equals ("D")) {
				StopCoroutine ("CountDown");
				StartCoroutine ("TimeSuccess");
				return;
			} else if (Input.GetKeyDown (KeyCode.Space) && actualString.Equals ("Space")) {
				StopCoroutine ("CountDown");
				StartCoroutine ("TimeSuccess");
				return;
			} else if(Input.GetMouseButtonDown (0) && actualString.Equals("LeftClick")){
				StopCoroutine ("CountDown");
				StartCoroutine ("TimeSuccess");
				return;
			}

		}

	}



	public void SetTimeRange(float currentAnxiety){
		Debug.Log (currentAnxiety);
		this.currentAnxiety = currentAnxiety;

		// The window shrinks by 0.3 s per anxiety point. Anxiety 5 gives 3 - 1.5 = 1.5 s. Anxiety
		// 8 gives 0.6, which is clamped to 0.7.
		timeRange = 3 - (currentAnxiety / 10) * 3;


		if(timeRange < 0.7f){
			timeRange = 0.7f;
		}

		currentNumberOfAction = 0;
		InizializeButton ();
	}

	private void InizializeButton(){
		// The integer form of Random.Range excludes its upper bound, so any element can be picked.
		// A button is only answerable if its name is "W", "A", "S", "D", "Space" or "LeftClick".
		actualButton = spritesButton [Random.Range (0, spritesButton.Length)];
		actualButton.SetActive (true);
		actualString = actualButton.name;
		Debug.Log (actualString);
		canPress = true;
		StartCoroutine ("CountDown");
	}


	/// <summary>
	/// timeRange is fixed at SetTimeRange. Anxiety added by timeouts does not shorten later
	/// prompts.
	/// </summary>
	IEnumerator CountDown(){
		yield return new WaitForSeconds (timeRange);

		actualButton.SetActive (false);
		canPress = false;
		currentAnxiety++;
		gameLogic.GetComponent<GameLogic> ().AnxiatyPenality ();

		// For example, with maxAnxiety 5 and a start at 3, timeouts reaching 4 and 5 continue, and
		// the one reaching 6 fails.
		if (currentAnxiety > maxAnxiety) {
			yield return new WaitForSeconds(waitingTime);
			failure = true;
		} else {
			yield return new WaitForSeconds (waitingTime);
			InizializeButton ();
		}
	}

	IEnumerator TimeSuccess(){
		canPress = false;
		actualButton.SetActive (false);
		Debug.Log ("Disattivato");
		currentNumberOfAction++;
		yield return new WaitForSeconds (waitingTime);



		if (currentNumberOfAction < totalNumberAction) {
			InizializeButton ();
		} else {
			success = true;		
		}
	}

	/// <summary>
	/// Returns true once per success, then resets the flag.
	/// </summary>
	public bool GetSuccess(){
		if (success) {
			success = false;
			return true;		
		}


		return success;
	}

	public bool GetFailure(){
		if (failure) {
			failure = false;
			return true;
		}
		
		
		return failure;
	}

}

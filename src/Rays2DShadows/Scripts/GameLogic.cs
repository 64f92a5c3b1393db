/*
 * Counts anxiety from zero; each AnxiatyPenality call adds one.
 */
using UnityEngine;

public class GameLogic : MonoBehaviour {

	public float anxiety;

	public void AnxiatyPenality(){
		anxiety++;
	}
}

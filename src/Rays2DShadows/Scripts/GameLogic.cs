using UnityEngine;
using System.Collections;

public class GameLogic : MonoBehaviour {

	public float anxiety;

	public void AnxiatyPenality(){
		anxiety++;
	}
}

using UnityEngine;

public class StartScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs a Collider on this GameObject. The scene "Level" must be in the build settings.
	/// </summary>
	void OnMouseDown(){
		Application.LoadLevel ("Level");
	}
}

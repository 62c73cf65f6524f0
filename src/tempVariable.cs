using UnityEngine;

/// <summary>
/// Empty behaviour: adding it to a GameObject adds no logic.
/// </summary>
public class tempVariable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;
// script for the exit game button
public class HotSpotExit : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

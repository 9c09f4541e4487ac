using UnityEngine;

[System.Serializable]
public class tankrotate : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
	}
	
	// Update is called once per frame
	public void Update () {
		this.transform.Translate(0, 0, Time.deltaTime * 15);
	    // At 20 degrees per second, one full circle takes 18 seconds.
	    this.transform.Rotate(0, Time.deltaTime * 20, 0);
	}
}

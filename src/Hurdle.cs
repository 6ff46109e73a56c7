using UnityEngine;

public class Hurdle : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Intended as an event target, for example from an animation, to switch the hurdle's
	/// BoxCollider on or off. The object must have a BoxCollider, or GetComponent returns null and
	/// this throws.
	/// </summary>
	public void EventHurdleon()
	{
		gameObject.GetComponent<BoxCollider> ().enabled = true;
	}

	public void EventHurdleoff()
	{
		gameObject.GetComponent<BoxCollider> ().enabled = false;
	}
}

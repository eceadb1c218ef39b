using UnityEngine;

public class TestScript : MonoBehaviour {

	/// <summary>
	/// Logs the time when Unity constructs the component, to compare with Awake and Start.
	/// </summary>
	public TestScript () {
		Debug.Log("time test: " + Time.realtimeSinceStartup);
	}
	
	void Start () {
		Debug.Log("time start : " + Time.realtimeSinceStartup);
	}
	void Awake()
	{
		Debug.Log("time awake : " + Time.realtimeSinceStartup);
	}
	// Update is called once per frame
	void Update () {
		// Logs 0 for a left button release and 1 for a right one.
		if (Input.GetMouseButtonUp(0))
		{
			Debug.Log("0");
		}
		else if (Input.GetMouseButtonUp(1))
		{
			Debug.Log("1");
		}
	}
}

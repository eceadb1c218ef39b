using UnityEngine;

public class TestScript : MonoBehaviour {

	/// <summary>
	/// Logs when Unity constructs the component, before Awake and Start log their times; the engine
	/// allows no time read in a constructor.
	/// </summary>
	public TestScript () {
		Debug.Log("time test");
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

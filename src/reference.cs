using UnityEngine;

/// <summary>
/// instance is set in Start, so scripts reading it before then get null.
/// </summary>
public class reference : MonoBehaviour
{
	public static reference instance;
	public int runningLevel=1;
	public int runningTruck=1;
	void Start ()
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

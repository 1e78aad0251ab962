using UnityEngine;

public class Tutorial : MonoBehaviour
{
	public static Tutorial instance;

	/// <summary>
	/// Holds whichever Tutorial ran Awake last.
	/// </summary>
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}

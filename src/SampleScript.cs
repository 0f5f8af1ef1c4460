using UnityEngine;

/// <summary>
/// Has no behaviour of its own; attaching it changes nothing.
/// </summary>
public class SampleScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	}
}

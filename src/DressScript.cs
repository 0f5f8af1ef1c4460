using UnityEngine;

public class DressScript : MonoBehaviour {
	
	public GameObject[] dresses;
	// Use this for initialization
	void OnEnable () {
		
		// Added on every enable and removed again in OnDisable.
		Messenger.AddListener<int>(MessengerConstants.DRESS_SELECTED,dressChangeFunction);
		// keep this as permanent so that even while changing scenes this event gets welcomed
		Messenger.MarkAsPermanent(MessengerConstants.DRESS_SELECTED);
	}
	
	
	void OnDisable()
	{
		Messenger.RemoveListener<int>(MessengerConstants.DRESS_SELECTED,dressChangeFunction);
	}
	
	
	/// <summary>
	/// Dress numbers start at 1, so 1 turns on dresses[0]. A value of 0, or one above the array
	/// length, throws.
	/// </summary>
	void dressChangeFunction(int dress)
	{
		
		// Set all of them down first
		for(int i=0;i<dresses.Length;i++)
		{
			dresses[i].SetActive(false);
		}
		
		// Based on the number that is sent, this will be set up and down
		dresses[dress-1].SetActive(true);
		
	}
	
}

using UnityEngine;
public class DressSelectionScript : MonoBehaviour {

	private static DressSelectionScript _dressselectionscript;
	public static DressSelectionScript dressSelectionScript
	{
		get{

			return _dressselectionscript;
		}
	}

	/// <summary>
	/// Set in Start, so the property is null before this runs.
	/// </summary>
	void Start() {

		// initializing this dress selection script at the start of the game
		_dressselectionscript=this;
		
	
	}
	
}

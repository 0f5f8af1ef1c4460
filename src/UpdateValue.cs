/*
 * Keeps a Text label showing total interviews or total coins. The label is filled from
 * StoreConstants on enable, then updated from VALUE_UPDATE messages whose type string matches.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateValue : MonoBehaviour {

    public enum ValueType { Coin, Interviews }
    public ValueType type;
    string s_type;

	void OnEnable () {
        if (type == ValueType.Interviews)
        {
            gameObject.GetComponent<Text>().text = StoreConstants.totalInterviews.ToString();
            // Broadcasts must use exactly "interviews" or "coins" to reach a label; other strings
            // are ignored.
            s_type = "interviews";
        }
        if (type == ValueType.Coin)
        {
            gameObject.GetComponent<Text>().text = StoreConstants.totalCoins.ToString();
            s_type = "coins";
        }

        Messenger.AddListener<string,int>(MessengerConstants.VALUE_UPDATE, updateValue);
        Messenger.MarkAsPermanent(MessengerConstants.VALUE_UPDATE);
	}

    void OnDisable()
    {
        Messenger.RemoveListener<string, int>(MessengerConstants.VALUE_UPDATE, updateValue);
    }

    void updateValue(string stringtype, int value)
    {
        if (stringtype == s_type)
        {
            // Shows the broadcast value as given; StoreConstants is not read again.
            gameObject.GetComponent<Text>().text = value.ToString();
        }
    }

}

/*
 * While enabled, listens for WEAR_DRESS messages and swaps this object's sprite when the dress
 * name contains the character name. The image comes from a TextAsset of raw image bytes, or else
 * from a Sprite resource of that name.
 */
using UnityEngine;

public class CharacterDressScript : MonoBehaviour {

    public string characterName = string.Empty;
    public string dressName = string.Empty;

    void OnEnable()
    {
        Messenger.AddListener<string>(MessengerConstants.WEAR_DRESS, WearDress);
        Messenger.MarkAsPermanent(MessengerConstants.WEAR_DRESS);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<string>(MessengerConstants.WEAR_DRESS, WearDress);
    }

    public void WearDress(string s)
    {
        string d = s;
        d = d.ToLower();
        Debug.Log("CHARACTER DRESS SCRIPT" + s + " " + d);
        // The match is a case-insensitive substring test, so "Anna_Dress2" matches characterName
        // "anna", and an empty characterName matches every message; the lowercased string becomes
        // the resource path.
        if (d.Contains(characterName.ToLower()))
        {
            dressName = d;
            GetComponent<SpriteRenderer>().sprite = GetSpriteFromResourcesNew(dressName);
        }
    }

    Sprite GetSpriteFromResourcesNew(string name)
    {
        TextAsset _textAsset = Resources.Load(name, typeof(TextAsset)) as TextAsset;

        // With no TextAsset under that name, falls back to a Sprite asset, which is null if none
        // exists either.
        if (_textAsset == null)
        {            
            return Resources.Load<Sprite>(name);
        }

        // The Base64 encode and decode round trip gives back the same bytes as _textAsset.bytes.
        string encodedImage = System.Convert.ToBase64String(_textAsset.bytes);

        // LoadImage resizes the 1x1 placeholder to the decoded image's size; the sprite's pivot is
        // its centre.
        Texture2D tex = new Texture2D(1, 1, TextureFormat.RGBA32, false);
        tex.LoadImage(System.Convert.FromBase64String(encodedImage));
        Sprite s = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(.5f, .5f));
        return s;
    }

}

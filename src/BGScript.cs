/*
 * Shows a background sprite chosen by the resource name in bgName on this object's SpriteRenderer.
 * It first tries to load a TextAsset holding encoded image bytes and builds a sprite from them; if
 * none exists, it loads a Sprite resource directly. copyName stores the current sprite's name, and
 * loadBG or OnEnable load it back.
 */
using UnityEngine;
using System;


public class BGScript : MonoBehaviour
{
		public string bgName = string.Empty;


		Sprite GetSpriteFromResourcesNew (string name)
		{
				TextAsset fileData = Resources.Load (name, typeof(TextAsset)) as TextAsset;

				if (fileData == null) {
						return Resources.Load<Sprite> (name);
				}

				// The Base64 encode and decode give back the same bytes, so LoadImage receives the
				// TextAsset's raw data.
				string encodedString = System.Convert.ToBase64String (fileData.bytes);


				// LoadImage resizes this 1x1 texture to the decoded image, so the Rect below takes
				// the real width and height.
				Texture2D texture = new Texture2D (1, 1, TextureFormat.ARGB32, false);
				texture.LoadImage (System.Convert.FromBase64String (encodedString));

				Sprite s = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));

				return s;

		}



		void OnEnable ()
		{
				// With an empty name the load is skipped and the renderer keeps whatever sprite it
				// already has.
				if (bgName != string.Empty) {
					this.GetComponent<SpriteRenderer> ().sprite = GetSpriteFromResourcesNew (bgName);

				}

		}


		public void copyName ()
		{
				bgName = this.GetComponent<SpriteRenderer> ().sprite.name;
		}

		public void loadBG ()
		{
				this.GetComponent<SpriteRenderer> ().sprite = GetSpriteFromResourcesNew (bgName);
		}

}

using UnityEngine;

/// <summary>
/// Stores the avatar the player picks on the avatar screen, so the screen stays closed on later visits.
/// </summary>
public class AvatarSelectionScript : MonoBehaviour
{
    public void selectAvatar(string avatar)
    {
        GameConstants.selectedAvatar = avatar;
        GameConstants.isAvatarSelected = true;
        RALVENIXBackButtonHelper.isAvatarOn = false;
    }
}

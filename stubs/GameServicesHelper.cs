// Stand-in for the game-services helper (sign-in and achievements): nothing signs in; calls are recorded.
using System.Collections.Generic;

public static class GameServicesHelper
{
    public static int AuthenticateCalls;
    public static int ShowAchievementsCalls;
    public static List<string> UnlockedAchievements = new List<string>();

    public static void Reset() { AuthenticateCalls = 0; ShowAchievementsCalls = 0; UnlockedAchievements.Clear(); }

    public static void authenticate() { AuthenticateCalls++; }
    public static void showAchievements() { ShowAchievementsCalls++; }
    public static void UnlockAchievements(string id) { UnlockedAchievements.Add(id); }
}

/// <summary>
/// The screen the game is on, kept in GameConstants.currentGameState.
/// </summary>
public enum GameStates { CAREER_SELECTION, DRESS_SELECTION, IN_GAME, WAITING_SCREEN, END_SCREEN }

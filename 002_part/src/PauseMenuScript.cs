using UnityEngine;

/// <summary>
/// The pause menu on "_ScriptsObject"; NewGame enables it when the game pauses.
/// </summary>
public class PauseMenuScript : MonoBehaviour {
}

using UnityEngine;

/// <summary>
/// The player's place label on "Car_nameLabel"; CarCamera turns it off in views 1 and 6.
/// </summary>
public class ShowPositionLabel : MonoBehaviour {
}

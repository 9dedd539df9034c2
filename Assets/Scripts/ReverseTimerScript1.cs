using UnityEngine;

/// <summary>
/// The count-down timer on "_TrackTimer"; TriggerScript reads only whether it is enabled.
/// </summary>
public class ReverseTimerScript1 : MonoBehaviour {
}

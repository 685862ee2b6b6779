using UnityEngine;

/// <summary>
/// Marker type with no members: the level manager finds these by type and counts them in x order.
/// </summary>
public class CheckPointPLAYERSURFER : MonoBehaviour
{
}

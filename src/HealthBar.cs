using UnityEngine;

/// <summary>
/// Marker on the player's health bar; its segments are child SpriteRenderers that PauseScript hides
/// at Start and shows on Play.
/// </summary>
public class HealthBar : MonoBehaviour
{
}

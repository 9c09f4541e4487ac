using UnityEngine;

/// <summary>
/// Radar. GameController switches it on at level start and off at game over and level complete.
/// </summary>
[System.Serializable]
public class RadarScript : MonoBehaviour
{
}

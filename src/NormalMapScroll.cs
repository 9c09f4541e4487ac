/*
 * Scrolls the material's normal map diagonally at a rate set by scrollSpeed.
 */
using UnityEngine;

[System.Serializable]
public class NormalMapScroll : MonoBehaviour
{
    public float scrollSpeed = 0.1f;

    public virtual void Update()
    {
        float timeValue = Time.time * scrollSpeed;
        // At the default speed, after 30 seconds the offset is (1, -1).
        renderer.material.SetTextureOffset("_BumpMap", new Vector2(timeValue / 3, timeValue / -3));
    }
}

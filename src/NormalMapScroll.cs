using UnityEngine;

[System.Serializable]
public class NormalMapScroll : UnityEngine.MonoBehaviour
{
    public float scrollSpeed;

    public NormalMapScroll()
    => scrollSpeed = 0.1f;

    public virtual void Update()
    {
        // Time 30s at speed 0.1 gives offset (1, -1), one full diagonal tile.
        float timeValue = UnityEngine.Time.time * scrollSpeed;
        ((UnityEngine.Component)this).renderer.material.SetTextureOffset("_BumpMap", new UnityEngine.Vector2(timeValue / 3, timeValue / -3));
    }
}

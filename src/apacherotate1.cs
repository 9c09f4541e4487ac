using UnityEngine;

/// <summary>
/// Apacherotate1.
/// </summary>
[System.Serializable]
public class apacherotate1 : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {

        // Moves 50 units per second forward while turning the other way at 20 degrees per second,
        // one circle every 18 seconds.
        this.transform.Translate(0, 0, Time.deltaTime * 50);
        this.transform.Rotate(0, -Time.deltaTime * 20, 0);
    }
}

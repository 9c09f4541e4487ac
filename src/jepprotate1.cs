using UnityEngine;

/// <summary>
/// Jepprotate1.
/// </summary>
[System.Serializable]
public class jepprotate1 : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {


    }

    // Update is called once per frame
    public virtual void Update()
    {

        // Moves 20 units per second forward and turns 15 degrees per second, one circle every 24
        // seconds.
        this.transform.Translate(0, 0, Time.deltaTime * 20);
        this.transform.Rotate(0, Time.deltaTime * 15, 0);
    }
}

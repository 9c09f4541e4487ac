using UnityEngine;

/// <summary>
/// Apacherotatee.
/// </summary>
[System.Serializable]
public class apacherotatee : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {


        // Moves 30 units per second forward and turns 10 degrees per second, one circle every 36
        // seconds.
        this.transform.Translate(0, 0, Time.deltaTime * 30);
        this.transform.Rotate(0, Time.deltaTime * 10, 0);
    }
}

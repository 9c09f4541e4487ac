using UnityEngine;

/// <summary>
/// Apache2movement.
/// </summary>

[System.Serializable]
public class apache2movement : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {


        // Moves 130 units per second while turning 27 degrees per second, one circle about every
        // 13.3 seconds.
        this.transform.Translate(-Time.deltaTime * 130, 0, 0);
        this.transform.Rotate(0, Time.deltaTime * 27, 0);
    }
}

using UnityEngine;

/// <summary>
/// Airplane1moment.
/// </summary>
[System.Serializable]
public class airplane1moment : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {


        // Moving along local -X while turning traces a circle, one lap about every 14.4 seconds
        // (360 / 25).
        this.transform.Translate(-Time.deltaTime * 120, 0, 0);
        this.transform.Rotate(0, Time.deltaTime * 25, 0);
    }
}

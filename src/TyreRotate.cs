using UnityEngine;

/// <summary>
/// Tyre rotate.
/// </summary>

[System.Serializable]
public class TyreRotate : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {


        // Spins 200 degrees per second about local X, whatever the frame rate.
        this.transform.Rotate(Time.deltaTime * 200, 0, 0);
    }
}

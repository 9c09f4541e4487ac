using UnityEngine;

/// <summary>
/// Wing rotate.
/// </summary>
[System.Serializable]
public class WingRotate : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {

        // 700 degrees per second about local Z, almost two turns per second.
        this.transform.Rotate(0, 0, Time.deltaTime * 700);
    }
}

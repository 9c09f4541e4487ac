using UnityEngine;

/// <summary>
/// Bullet translate.
/// </summary>
[System.Serializable]
public class bullettranslate : MonoBehaviour
{

    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {




    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        Debug.Log("collision tag is: " + collision.gameObject.tag);

        //Destroying bullet and reducing player health
        if (collision.gameObject.tag == "Player")
        {



            // Each player hit takes 5 from saved health, with no pause check. A missing key reads
            // as 0, so the first hit stores -5.
            PlayerPrefs.SetFloat("pHealth", PlayerPrefs.GetFloat("pHealth") - 5.0f);

            Destroy(this.gameObject);

        }
        //Destroying enemy bullet
        else if (collision.gameObject.tag != "Player")
        {

            // Any non-player collision only removes the bullet.
            Destroy(this.gameObject);

        }


    }
}

using UnityEngine;

/// <summary>
/// Tankbullettranslate.
/// </summary>
[System.Serializable]
public class Tankbullettranslate : MonoBehaviour
{
    [System.NonSerialized]
    public static bool AnimBool;//Check bool for change in TankAnimation



    public virtual void Start()
    {
        // AnimBool is static and shared by all bullets, so each new bullet clears the hit flag for
        // every tank.
        Tankbullettranslate.AnimBool = false;

    }

    public virtual void Update()
    {




    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        Debug.Log("collision tag is: " + collision.gameObject.tag);

        //Destroying bullets when encountering Rocks/Player comes under this
        if (collision.gameObject.tag == "Player")
        {
            Tankbullettranslate.AnimBool = true;//Tank Hit Animation
            if (!GameController.isPause)
            {
                // A missing key reads as 0, so the first hit on a fresh save stores -3. No damage
                // is applied while the game is paused.
                PlayerPrefs.SetFloat("pHealth", PlayerPrefs.GetFloat("pHealth") - 3.0f);//Reducing Player Health
            }
            Destroy(this.gameObject);


        }

        else if (collision.gameObject.tag != "Player")
        {
            // Hitting anything other than the player clears the shared hit flag.
            Tankbullettranslate.AnimBool = false;
            Destroy(this.gameObject);

        }
    }
}

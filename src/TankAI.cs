using UnityEngine;

/// <summary>
/// Tank that fires at the player when in range.
/// </summary>
[System.Serializable]
public class TankAI : MonoBehaviour
{

    public Transform Player_Model;
    public Transform Enemy_Model;
    public Transform checkHitByEnemy;

    public float attackdistance;
    public GameObject flame;
    public Transform flamePos;
    public GameObject sphere;
    [System.NonSerialized]
    public static bool isBloodTexture = false;//Blood Texture of Player when gets Hit

    int Randomnumber;
    public bool transformbool;
    public AudioClip GunSound;

    public virtual void Start()
    {
        flame.SetActive(false);//Disabling gunshot effect

        transformbool = true;


    }

    public virtual void FixedUpdate()
    {//If Distance between tank and player is Less than Tank Firing distance
        // Strict less-than, so a player exactly at attackdistance is not fired on.
        if (Vector3.Distance(Enemy_Model.position, Player_Model.position) < this.attackdistance)
        {
            Attack();
        }



    }
    public virtual void Attack()
    {//Instantiating bullet after every 100frame
        // A shot happens only on every 100th fixed step. At 50 steps per second that is one shot
        // every 2 seconds while the player stays in range.
        if (Mathf.RoundToInt(Time.fixedTime / Time.fixedDeltaTime) % 100 == 0)
        {
            GameObject bullet = (GameObject)Instantiate(sphere, flamePos.transform.position, Quaternion.identity);

            Vector3 Direction = GameObject.Find("Player").transform.position + new Vector3(0, 0, 0) - bullet.transform.position;
            bullet.transform.LookAt(GameObject.Find("Player").transform.position);

            // Direction is not normalized, so force grows with distance: a player 10 units away
            // gives a force of magnitude 1000.
            bullet.GetComponent<Rigidbody>().AddForce(Direction * 100);

            // A bullet that hits nothing is removed after 2 seconds.
            Destroy(bullet.gameObject, 2);

            this.GetComponent<AudioSource>().PlayOneShot(GunSound);
            flame.SetActive(true);
        }
        else
        {
            // The flame shows only on the firing frame; every other call hides it again.
            flame.SetActive(false);
        }
    }
    //Sound for Bullet



    public virtual void EnemyGunSoundFunction()
    {


    }
}

using System;
using UnityEngine;

[Serializable]
public class PowerUpDropController : MonoBehaviour
{
    public float percentDrop;
    [NonSerialized]
    public static bool ShieldTrigger;

    public PowerUpDropController()
    {
        percentDrop = 50f;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        transform.Translate((Vector3.up * -10f) * Time.deltaTime);
    }

    public virtual void OnBecameInvisible()
    {
        Destroy(gameObject);
    }

    // Destroy the power up upon player contact and randomly grant
    // either the shield or the health bonus
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "player")
        {
            // Range is uniform over 0 to 100, so percentDrop 50 gives an even split between shield
            // and health.
            float p = UnityEngine.Random.Range(0f, 100f);
            // Destroy is deferred to the end of the frame, so the bonus below is still applied.
            UnityEngine.Object.Destroy(gameObject);
            if (p < percentDrop)
            {
                ShieldController.shieldHealth += 3;
                print("+3 SHIELD POWER UP");
            }
            else
            {
                GameController.playerHealth += 10;
                print("+10 HEALTH POWER UP");
            }
        }
    }

    public virtual void Main()
    {}
}

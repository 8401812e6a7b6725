using System;
using UnityEngine;

[Serializable]
public class ShieldController : MonoBehaviour
{
    [NonSerialized]
    public static int shieldHealth = 3;

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "alienlaser")
        {
            // The absorbed shot also adds one player health.
            shieldHealth = shieldHealth - 1;
            Destroy(other.gameObject);
            GameController.playerHealth = GameController.playerHealth + 1;
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // shieldHealth is static, so power-ups caught later still raise it for every shield.
        if (shieldHealth <= 0)
        {
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {}
}

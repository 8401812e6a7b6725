/*
 * Sweeps a spawner back and forth between x = -17 and x = 17 at 5 units per second, while a
 * coroutine started in Start drops six power-up copies wherever the spawner currently is.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class PowerupController : MonoBehaviour
{
    public Rigidbody powerup;
    public int rand;
    public int speed;
    public float leftborder;
    public float rightborder;
    public bool touchedrightwall;
    public bool touchedleftwall;

    public PowerupController()
    {
        leftborder = -17f;
        this.rightborder = 17;
    }

    // Start is called before the startup of the first frame
    public virtual void Start()
    {
        StartCoroutine(PowerupDrop());
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Flags are set before any move, so the frame that crosses a border already moves the
        // other way.
        if (this.transform.position.x > this.rightborder)
        {
            this.touchedrightwall = true;
        }
        if (this.transform.position.x < this.leftborder)
        {
            this.touchedleftwall = true;
        }
        if (this.touchedrightwall == false)
        {
            this.touchedleftwall = false;
            transform.Translate((Vector3.right * 5f) * Time.deltaTime);
        }
        if (this.touchedrightwall == true)
        {
            transform.Translate((Vector3.left * 5f) * Time.deltaTime);
        }
        // On the frame x drops below -17, the left move above and this right move both run and
        // cancel; clearing touchedrightwall makes later frames take the first branch.
        if (this.touchedleftwall == true)
        {
            this.touchedrightwall = false;
            transform.Translate((Vector3.right * 5f) * Time.deltaTime);
        }
    }

    // Spawns a power up six times, each after a random delay
    public virtual IEnumerator PowerupDrop()
    {
        int counter = 0;
        // The counter runs 0 to 5, giving six drops; the int overload of Random.Range excludes 10,
        // so each wait is 1 to 9 whole seconds.
        while (counter <= 5)
        {
            this.rand = UnityEngine.Random.Range(1, 10);
            yield return new WaitForSeconds(this.rand);
            UnityEngine.Object.Instantiate(this.powerup, this.transform.position, this.transform.rotation);
            counter++;
        }
    }

    public virtual void Main()
    {}
}

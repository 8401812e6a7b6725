/*
 * Builds a grid of alien copies parented to this object, then sweeps the grid between x = -17 and
 * x = 17 while stepping it down one unit every ten seconds, five times.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SwarmController : MonoBehaviour
{
    public float leftborder;
    public float rightborder;
    public bool touchedrightwall;
    public bool touchedleftwall;
    public Rigidbody alien;

    public SwarmController()
    {
        leftborder = -17f;
        this.rightborder = 17;
    }

    public virtual IEnumerator Start()
    {
        createAliens(GameController.rows, GameController.cols);
        int counter= 0;
        while (counter < 5)
        {
            // After five one-unit steps, 50 seconds in, the swarm sits 5 units lower and stops
            // descending.
            yield return new WaitForSeconds(10);
            moveDown();
            counter++;
        }
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (GameController.levelsPlayed == 6)
        {
            // FindWithTag returns a single object, so at six levels played one enemy is removed
            // per frame.
            Destroy(GameObject.FindWithTag("enemy"));
        }
        if (this.transform.position.x > this.rightborder)
        {
            this.touchedrightwall = true;
        }
        if (this.transform.position.x < this.leftborder)
        {
            this.touchedleftwall = true;
        }
        if (touchedrightwall == false)
        {
            this.touchedleftwall = false;
            transform.Translate((Vector3.right * 5f) * Time.deltaTime);
        }
        if (touchedrightwall == true)
        {
            transform.Translate((Vector3.left * 5f) * Time.deltaTime);
        }
        if (this.touchedleftwall == true)
        {
            // Clearing touchedrightwall here turns the sweep right again on the next frame.
            this.touchedrightwall = false;
            transform.Translate((Vector3.right * 5f) * Time.deltaTime);
        }
    }

    public virtual void createAliens(int rows, int cols)
    {
        if (GameController.levelsPlayed < 6)
        {
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    // Positions are in world space from x = 0, not offset by the swarm's x:
                    // rows=2, cols=3 gives x 0, 2, 4 at y and y-1.
                    Rigidbody newAlien = UnityEngine.Object.Instantiate(this.alien, new Vector3(j * 2, transform.position.y - i, 1), Quaternion.identity);
                    newAlien.transform.parent = transform;
                }
            }
        }
    }

    public virtual void moveDown()
    {
        // transform.position returns a copy, so y is changed on a local and written back.
        Vector3 move = this.transform.position;
        move.y = this.transform.position.y - 1;
        this.transform.position = move;
    }

    public virtual void Main()
    {}
}

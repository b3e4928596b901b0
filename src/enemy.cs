/*
 * Walks an enemy left and right at 3 units per second, reversing when it collides with another
 * enemy or a platform and also on a frame timer. Colliding with the player deactivates the player
 * and reloads the scene at build index 0. A weapon trigger deactivates the enemy only while
 * script_hit.hits is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy : MonoBehaviour
{
    bool turnAround = false;
    /// <summary>
    /// Frames since the last turn; each bump resets it so the timer starts over.
    /// </summary>
    int count = 0;
    Rigidbody2D rigid;

    void Awake()
    {
        rigid = gameObject.GetComponent<Rigidbody2D>();
    }
    // Update is called once per frame
    void Update()
    {
        Move();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        switch (collision.gameObject.tag)
        {
            case "enemy":
                count = 0;
                if(turnAround)
                {
                    turnAround = false;
                }
                else
                {
                    turnAround = true;
                }
                break;
            case "platform":
                count = 0;
                if(turnAround)
                {
                    turnAround = false;
                }
                else
                {
                    turnAround = true;
                }
                break;
            case "weapon":
                gameObject.SetActive(false);
                break;
            case "Player":
                collision.gameObject.SetActive(false);
                SceneManager.LoadScene(0);
                break;
        }
        if(collision.gameObject.tag == "weapon")
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("weapon"))
        {
            // hits is true only for the first 100 Click calls of a swing, so a resting weapon does
            // nothing here.
            if(FindObjectOfType<script_hit>().hits == true)
            {
                gameObject.SetActive(false);
            }
        }
    }

    private void Move()
    {
        // With no bumps, the first turn comes on the 1002nd Move call, when count starts at 1001.
        if(count > 1000)
        {
            count = 0;

            if(turnAround)
            {
                turnAround = false;
            }
            else
            {
                turnAround = true;
            }
        }

        if (turnAround == false)
        {
            rigid.velocity= new Vector2(3, rigid.velocity.y);
        }
        else
        {
            rigid.velocity = new Vector2(-3, rigid.velocity.y);
        }
        count++;
    }
}

/*
 * Walks an enemy back and forth at 5 units per second, turning on contact with another enemy or a
 * platform, and after a frame count without contact. Player contact deactivates the player and
 * reloads build index 0. Weapon triggers deactivate it only during a swing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemySmall : MonoBehaviour
{
    bool turnAround = false;
    /// <summary>
    /// Frames since the last turn; bumps reset it, so a timed turn only follows 1001 bump-free Move
    /// calls.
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
                if (turnAround)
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
                if (turnAround)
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
        if (collision.gameObject.tag == "weapon")
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("weapon"))
        {
            // FindObjectOfType returns the first active script_hit, and its hits flag is true only
            // for the first 100 Click calls of a swing.
            if (FindObjectOfType<script_hit>().hits == true)
            {
                gameObject.SetActive(false);
            }
        }
    }

    private void Move()
    {
        if (count > 1000)
        {
            count = 0;

            if (turnAround)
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
            // Only x is set; keeping the current y lets gravity keep acting on the enemy.
            rigid.velocity = new Vector2(5, rigid.velocity.y);
        }
        else
        {
            rigid.velocity = new Vector2(-5, rigid.velocity.y);
        }
        count++;
    }
}

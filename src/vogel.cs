/*
 * Moves a flying enemy along a diagonal, swapping between two opposite directions after a long
 * frame count or on bumping an enemy or platform. A weapon trigger kills it only while a swing is
 * active. Touching the player deactivates the player and reloads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class vogel : MonoBehaviour
{
    /// <summary>
    /// Scales both velocity components; speed 1 gives 4 units per second sideways and 1 vertically.
    /// </summary>
    [SerializeField] public int speed = 1;    
    bool turnAround = false;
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
            if (FindObjectOfType<script_hit>().hits == true)
            {
                gameObject.SetActive(false);
            }
        }
    }

    private void Move()
    {
        // Counted in frames: with no bumps, the first turn comes on the 5002nd Move call.
        if (count > 5000)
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
            // Both components are set, so gravity never acts. For example, speed 2 moves at (-8,
            // -2), left and down, and the other branch mirrors it.
            rigid.velocity = new Vector2(-4 * speed, -speed);
        }
        else
        {
            rigid.velocity = new Vector2(4 * speed, speed);
        }
        count++;
    }
}

/*
 * Moves an object straight up or down at a fixed speed. It reverses on each trigger contact with a
 * platform, enemy or ground, and deactivates when a weapon touches it. Touching the player
 * deactivates the player and reloads the scene at build index 0. The trigger handler flips
 * turnAround, and Move reads it every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ball : MonoBehaviour
{
    /// <summary>
    /// False moves up at 6 units per second; true moves down.
    /// </summary>
    bool turnAround = false;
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

    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.gameObject.tag)
        {
            case "platform":
                if (turnAround)
                {
                    turnAround = false;
                }
                else
                {
                    turnAround = true;
                }
                break;
            case "enemy":
                if (turnAround)
                {
                    turnAround = false;
                }
                else
                {
                    turnAround = true;
                }
                break;
            case "ground":
                if (turnAround)
                {
                    turnAround = false;
                }
                else
                {
                    turnAround = true;
                }
                break;
            case "Player":
                collision.gameObject.SetActive(false);
                SceneManager.LoadScene(0);
                break;
            case "weapon":
                gameObject.SetActive(false);
                break;
        }
        if (collision.gameObject.tag == "weapon")
        {
            gameObject.SetActive(false);
        }
    }

    private void Move()
    {
        if (turnAround == false)
        {
            // Velocity is overwritten every frame, so gravity and collisions never bend the path;
            // only a flip of turnAround changes it.
            rigid.velocity = new Vector2(0, 6);
        }
        else
        {
            rigid.velocity = new Vector2(0, -6);
        }
    }
}

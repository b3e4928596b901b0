/*
 * Weapon swing driven by movement calling Click once per frame. A mouse press tilts the weapon,
 * halves player speed and sets hits, which enemies read.
 */
using UnityEngine;

public class script_hit : MonoBehaviour
{
    movement player;

    int counter = 0;
    public bool hits = false;
    bool current_anim_item = false;

    void Start()
    {
        player = FindObjectOfType<movement>();
        gameObject.SetActive(false);
    }
    public void Click()
    {
        if (Input.GetKeyDown(KeyCode.Mouse0) && current_anim_item == false)
        {
            transform.Rotate(0f, 0f, -60f);
            current_anim_item = true;
            player.MovementSpeed = player.MovementSpeed * 0.5f;
            counter = 0;
            hits = true;
        }
        // At the 100th call after a press the swing ends; a new one needs counter above 200 and
        // the button released.
        if (counter == 100 && current_anim_item == true)
        {
            transform.Rotate(0f, 0f, 60f);
            player.MovementSpeed = player.MovementSpeed * 2f;
            hits = false;
        }
        if (Input.GetKey(KeyCode.Mouse0) == false)
        {
            if(counter > 200)
            {
                current_anim_item = false;
            }
        }
        counter++;
    }
}

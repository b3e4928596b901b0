/*
 * Drives the game from standard input. It first builds scene 0. Each line then either calls
 * PlayGame on the first active MainMenu and runs one frame, or holds the listed keys and runs the
 * given count of frames. After each non-blank line, Show prints the frame count, the loaded scene
 * and every active object's state.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Reads "play", "N" or "N KEY..." a line at a time, runs the frames and prints what the screen shows.
Scenes.Register();
SceneManager.Build(0);
int frame = 0;
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    if (words[0] == "play")
    {
        Component.FindObjectOfType<MainMenu>()?.PlayGame();
        // The play frame runs with whatever keys the last count line left held.
        SceneManager.Frame();
        frame++;
    }
    else
    {
        // Key names must match KeyCode exactly, or Enum.Parse throws. A count of zero or less runs
        // no frame, and a count that is not a number makes int.Parse throw.
        Input.held = words.Skip(1).Select(Enum.Parse<KeyCode>).ToHashSet();
        for (int i = int.Parse(words[0]); i > 0; i--)
        {
            SceneManager.Frame();
            frame++;
        }
    }
    Show();
}

void Show()
{
    Console.WriteLine($"frame {frame}, scene {SceneManager.loaded}");
    foreach (GameObject o in SceneManager.objects.Where(o => o.activeInHierarchy))
    {
        Vector3 p = o.transform.position;
        string text = $"  {o.name} at ({p.x:0.##}, {p.y:0.##})";
        Rigidbody2D body = o.GetComponent<Rigidbody2D>();
        if (body != null)
        {
            text += $" moving ({body.velocity.x:0.##}, {body.velocity.y:0.##})";
        }
        movement player = o.GetComponent<movement>();
        if (player != null)
        {
            Vector3 scale = o.transform.localScale;
            text += $" {o.GetComponent<Animator>().state} speed {player.MovementSpeed} scale ({scale.x}, {scale.y}, {scale.z}) rotation.y {o.transform.rotation.y}";
        }
        script_hit weapon = o.GetComponent<script_hit>();
        if (weapon != null)
        {
            text += $" hits {weapon.hits}";
        }
        Console.WriteLine(text);
    }
}

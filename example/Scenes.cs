/*
 * Registers the menu and level builders under build indices 0 and 1. The builders only create
 * objects; SceneManager.Build sends Awake and Start after one returns. Body gives a Box a
 * Rigidbody2D and the enemy tag.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine's host part: the menu and the level, built in code as the editor's scenes would be.
public static class Scenes
{
    /// <summary>
    /// Objects on this layer match the mask 1 &lt;&lt; 8 = 256 put into the player's platformLayer;
    /// all others stay on layer 0.
    /// </summary>
    const int PlatformLayer = 8;

    public static void Register()
    {
        SceneManager.scenes[0] = Menu;
        SceneManager.scenes[1] = Level;
    }

    public static void Menu()
    {
        new GameObject("camera").AddComponent<Camera>();
        new GameObject("menu").AddComponent<MainMenu>();
    }

    public static void Level()
    {
        new GameObject("camera").AddComponent<Camera>();
        // The ground spans x -20 to 40 and y -2 to 0. The player's box (y 1, height 2) starts with
        // its bottom at 0, and edges that only meet are no overlap in Bounds.Intersects.
        Box("ground", "ground", 10, -1, 60, 2, false).layer = PlatformLayer;
        Box("platform left", "platform", 8, 1.5f, 1, 3, false).layer = PlatformLayer;
        Box("platform right", "platform", 20, 1.5f, 1, 3, false).layer = PlatformLayer;
        Box("platform above ball", "platform", -6, 5, 3, 1, false).layer = PlatformLayer;
        Box("platform under bird", "platform", 26, 9, 2, 1, false).layer = PlatformLayer;

        GameObject player = Box("player", "Player", 0, 1, 1, 2, false);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        // If movement's private field platformLayer is renamed, GetField gives null and building
        // the level throws.
        movement mover = player.AddComponent<movement>();
        // Set as Unity's inspector would set the serialized field.
        typeof(movement).GetField("platformLayer", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(mover, new LayerMask { value = 1 << PlatformLayer });

        GameObject weapon = Box("weapon", "weapon", 0, 0, 1, 0.4f, true);
        weapon.transform.parent = player.transform;
        // The parent's rotation turns this offset: the weapon starts at (1, 1), and after a half
        // turn about y the offset becomes (-1, 0, 0).
        weapon.transform.localPosition = new Vector3(1, 0, 0);
        weapon.AddComponent<script_hit>();

        Box("item", "Untagged", 4, 1, 1, 1, true).AddComponent<item>();
        Body("enemy", 11, 0.9f, 1, 2, false).AddComponent<enemy>();
        Body("enemySmall", 16, 0.4f, 1, 1, false).AddComponent<enemySmall>();
        Body("vogel", 30, 10, 1, 1, false).AddComponent<vogel>();
        Body("ball", -6, 2, 1, 1, true).AddComponent<ball>();
    }

    static GameObject Body(string name, float x, float y, float width, float height, bool trigger)
    {
        GameObject body = Box(name, "enemy", x, y, width, height, trigger);
        body.AddComponent<Rigidbody2D>();
        return body;
    }

    static GameObject Box(string name, string tag, float x, float y, float width, float height, bool trigger)
    {
        // The constructor adds the object to SceneManager.objects, so creation order here sets the
        // order of Update calls and of collision messages.
        GameObject box = new GameObject(name) { tag = tag };
        box.transform.localPosition = new Vector3(x, y, 0);
        BoxCollider2D collider = box.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
        return box;
    }
}

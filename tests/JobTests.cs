/*
 * Plays the level frame by frame and checks what the scripts do to velocity, scale, rotation,
 * animator state and active flags. xUnit makes a new instance for each test, so the constructor
 * rebuilds scene 1 before every test. Play holds one key set for its frames. Since Input.before
 * takes each frame's held set, a key kept across two Play calls is not pressed anew, while a key
 * absent in the frame before is.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's scene, frames and keys are global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's level from its start with held keys, frame by frame.
public class JobTests
{
    public JobTests()
    {
        Scenes.Register();
        Input.held = new HashSet<KeyCode>();
        // Without this, keys left in before by the previous test would read as released in the
        // first frame.
        Input.before = Input.held;
        SceneManager.Build(1);
    }

    static void Play(int frames, params KeyCode[] keys)
    {
        Input.held = new HashSet<KeyCode>(keys);
        for (int i = 0; i < frames; i++)
        {
            SceneManager.Frame();
        }
    }

    static GameObject Find(string name)
    {
        // Inactive objects are found too, so removals can be checked; gives null once the scene
        // has been rebuilt.
        return SceneManager.objects.Find(o => o.name == name);
    }

    static Vector2 Velocity(string name)
    {
        return Find(name).GetComponent<Rigidbody2D>().velocity;
    }

    static movement Player => Find("player").GetComponent<movement>();

    [Fact]
    public void PlayOnTheMenuLoadsTheLevel()
    {
        SceneManager.Build(0);
        Component.FindObjectOfType<MainMenu>().PlayGame();
        Play(1);
        Assert.Equal(1, SceneManager.loaded);
        Assert.NotNull(Find("player"));
    }

    [Fact]
    public void RunningMovesAnimatesAndTurnsOncePerChange()
    {
        Transform player = Find("player").transform;
        Play(1, KeyCode.D);
        Assert.Equal(10, Velocity("player").x);
        Assert.Equal("player_run", player.GetComponent<Animator>().state);
        Assert.Equal(0, player.rotation.y);
        Play(2, KeyCode.A);
        Assert.Equal(-10, Velocity("player").x);
        // rotation.y = 1 is a half turn about y: Axis gives sin(180 × π / 360) = 1.
        Assert.Equal(1, player.rotation.y);
        Play(2, KeyCode.D);
        Assert.Equal(0, player.rotation.y);
        Play(1);
        Assert.Equal("player_stay", player.GetComponent<Animator>().state);
    }

    [Fact]
    public void SpaceJumpsFromTheGroundButNotInTheAir()
    {
        Play(1, KeyCode.Space);
        Assert.Equal(new Vector2(0, 30), Velocity("player"));
        Play(5, KeyCode.D);
        Play(1, KeyCode.D, KeyCode.Space);
        Assert.Equal(new Vector2(10, 30), Velocity("player"));
    }

    [Fact]
    public void SneakingShrinksAndHalvesSpeedUntilReleased()
    {
        Play(2, KeyCode.S);
        Assert.Equal(new Vector3(0.9f, 0.5f, 1), Find("player").transform.localScale);
        Assert.Equal(5, Player.MovementSpeed);
        Play(1);
        Assert.Equal(new Vector3(1, 1, 1), Find("player").transform.localScale);
        Assert.Equal(10, Player.MovementSpeed);
    }

    [Fact]
    public void ThePickupShowsTheWeaponAndAClickBeforeItDoesNothing()
    {
        Play(1, KeyCode.Mouse0);
        Assert.Equal(10, Player.MovementSpeed);
        Assert.False(Find("weapon").activeInHierarchy);
        // At 10 a second and 0.02 s a frame the player moves 0.2 per frame. After 16 frames x is
        // 3.2, so its box (right edge 3.7) overlaps the item (left edge 3.5), while at 15 frames
        // the edges only about meet.
        Play(16, KeyCode.D);
        Assert.True(Find("weapon").activeInHierarchy);
        Assert.False(Find("item").activeInHierarchy);
    }

    [Fact]
    public void ASwingLasts100FramesAndTheNextNeedsMoreThan200()
    {
        Play(16, KeyCode.D);
        // The jump ends the run, so the player meets nothing while it swings up in the air.
        Play(1, KeyCode.Space);
        Transform weapon = Find("weapon").transform;
        script_hit hit = weapon.GetComponent<script_hit>();
        Play(1, KeyCode.Mouse0);
        // With no other turn, z = -0.5 is sin(-30°), half of a -60° turn about z.
        Assert.Equal(-0.5f, weapon.rotation.z, 3);
        Assert.Equal(5, Player.MovementSpeed);
        Assert.True(hit.hits);
        Play(99);
        Assert.True(hit.hits);
        Play(1);
        Assert.Equal(0, weapon.rotation.z);
        Assert.Equal(10, Player.MovementSpeed);
        Assert.False(hit.hits);
        Play(50);
        Play(1, KeyCode.Mouse0);
        Assert.False(hit.hits);
        Play(50);
        // Counting from the first click's frame, the refused click came 151 frames later and this
        // one comes 202 later. Mouse0 is new each time, as the 50 frames before held nothing.
        Play(1, KeyCode.Mouse0);
        Assert.True(hit.hits);
    }

    [Fact]
    public void ASwingingWeaponRemovesAnEnemy()
    {
        Play(46, KeyCode.D);
        Play(1, KeyCode.D, KeyCode.Mouse0);
        Play(40, KeyCode.D);
        Assert.False(Find("enemy").activeInHierarchy);
        Assert.True(Find("player").activeInHierarchy);
    }

    [Fact]
    public void ARestingWeaponLeavesAnEnemy()
    {
        Play(66, KeyCode.D);
        Assert.True(Find("enemy").activeInHierarchy);
        Assert.False(Find("weapon").GetComponent<script_hit>().hits);
    }

    [Fact]
    public void AnyWeaponContactRemovesTheBall()
    {
        Play(16, KeyCode.D);
        Play(40, KeyCode.A);
        Assert.False(Find("ball").activeInHierarchy);
        Assert.True(Find("player").activeInHierarchy);
    }

    [Fact]
    public void GroundEnemiesPatrolAndReverseOnPlatformsAndEnemiesButNotTheGround()
    {
        // Both enemy boxes start 0.1 below the ground's top (0.9 - 1 and 0.4 - 0.5), so their
        // first frame already brings a ground collision, yet the speeds still show +3 and +5.
        Play(2);
        Assert.Equal(3, Velocity("enemy").x);
        Assert.Equal(5, Velocity("enemySmall").x);
        Play(30);
        Assert.Equal(-5, Velocity("enemySmall").x);
        Play(34);
        Assert.Equal(-3, Velocity("enemy").x);
    }

    [Fact]
    public void AGroundEnemyReversesAfter1000Frames()
    {
        // Clear of every platform and enemy, only the frame count turns it.
        Find("enemy").transform.localPosition = new Vector3(100, 50, 0);
        Play(1001);
        Assert.Equal(3, Velocity("enemy").x);
        Play(1);
        Assert.Equal(-3, Velocity("enemy").x);
    }

    [Fact]
    public void TheBirdFliesDownLeftAndBackUpRightFromAPlatform()
    {
        Play(1);
        Assert.Equal(new Vector2(-4, -1), Velocity("vogel"));
        Play(40);
        Assert.Equal(new Vector2(4, 1), Velocity("vogel"));
    }

    [Fact]
    public void TheBallFlipsOnThePlatformAndTheGround()
    {
        Play(1);
        Assert.Equal(new Vector2(0, 6), Velocity("ball"));
        // At the speeds checked, the ball moves 0.12 a frame. Its top, 2.5, passes the platform's
        // bottom, 4.5, on frame 17, and its bottom then passes the ground's top, 0, about 30
        // frames later, before frame 51.
        Play(20);
        Assert.Equal(new Vector2(0, -6), Velocity("ball"));
        Play(30);
        Assert.Equal(new Vector2(0, 6), Velocity("ball"));
    }

    [Fact]
    public void AnEnemyTouchingThePlayerSendsItToTheMenu()
    {
        // Taken before the run: the menu's Build clears objects, after which Find no longer
        // returns the player.
        GameObject player = Find("player");
        Play(68, KeyCode.D);
        Assert.False(player.activeInHierarchy);
        Assert.Equal(0, SceneManager.loaded);
        Assert.NotNull(Component.FindObjectOfType<MainMenu>());
    }
}

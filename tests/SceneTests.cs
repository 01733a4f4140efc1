/*
 * Tests that rebuild the scene before each test, drive it through Scene.Play or Scene.Run, and
 * check positions, animator flags and the player's public fields. Every frame lasts
 * Time.deltaTime, 0.02 seconds, so frame counts turn into distances: 10 frames at five units a
 * second is 1 unit. The scene lives in static lists, so each test relies on the constructor's
 * fresh Build.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Each test builds the example's scene and plays it through the stand-in's frame loop.
public class SceneTests
{
    readonly GameObject player;
    readonly playerMovement hareket;

    public SceneTests()
    {
        // xUnit makes a new instance for each test, and Build calls Engine.Reset, which clears all
        // objects and held keys left by an earlier test.
        Scene.Build();
        player = Scene.Get("player");
        hareket = player.GetComponent<playerMovement>();
    }

    /// <summary>
    /// Animator.GetBool returns false for a flag never set, so a false here can also mean
    /// untouched.
    /// </summary>
    static bool Flag(string name, string flag) => Scene.Get(name).GetComponent<Animator>().GetBool(flag);

    static void Near(float x, float y, GameObject o)
    {
        // Compares to three decimal places, because many 0.02-second float steps drift from the
        // exact value.
        Assert.Equal(x, o.transform.position.x, 3);
        Assert.Equal(y, o.transform.position.y, 3);
    }

    [Fact]
    public void Walk_MovesAtFiveUnitsASecondAndSetsTheFlags()
    {
        StringWriter output = new StringWriter();
        // Run writes one report per input line, so index 1 is the report after the extra still
        // frame, when the count has reached 11.
        Scene.Run(new StringReader("RightArrow 10\n- 1\n"), output);
        Near(1, 0, player);
        Assert.Equal(1, hareket.pos_x, 3);
        Assert.StartsWith("frame 11: player (1.00, 0.00)", output.ToString().Split('\n')[1]);
        Assert.True(Flag("player", "Dur_sag"));
        Assert.False(Flag("player", "Yuru_sag"));
    }

    [Fact]
    public void Walk_WithTwoKeysMovesTheWayTheFlagsShow()
    {
        // Ten frames with both keys held leave y at 0, and the flags must show the same single
        // direction.
        Scene.Play("RightArrow+UpArrow", 10);
        Near(1, 0, player);
        Assert.True(Flag("player", "Yuru_sag"));
        Assert.False(Flag("player", "Yuru_yukari"));
    }

    [Fact]
    public void KnockBack_OnTouchingABoxStepsBackAtFourTimesTheSpeedThenWalksAtFive()
    {
        // Up to 100 frames, so a player that never reaches the box fails the test instead of
        // looping forever.
        for (int i = 0; i < 100 && !hareket.carpisma; i++)
        {
            Scene.Play("RightArrow", 1);
        }
        Assert.True(hareket.carpisma);
        float x = player.transform.position.x;
        Scene.Play("RightArrow", 1);
        // One frame back at four times five units a second is 20 × 0.02 = 0.4; the next frame
        // forward adds 0.1, giving x - 0.3.
        Near(x - 0.4f, 0, player);
        Assert.False(hareket.carpisma);
        Scene.Play("RightArrow", 1);
        Near(x - 0.3f, 0, player);
    }

    [Fact]
    public void Camera_FollowsThePlayerAndKeepsItsZ()
    {
        Scene.Play("RightArrow", 10);
        Scene.Play("UpArrow", 5);
        Vector3 camera = Scene.Get("camera").transform.position;
        Assert.Equal(hareket.pos_x, camera.x, 3);
        Assert.Equal(hareket.pos_y, camera.y, 3);
        // Build set the camera's z to -10, and following the player must not change it.
        Assert.Equal(-10, camera.z);
    }

    [Fact]
    public void PlayerSize_FollowsTheSprite()
    {
        Assert.Equal(1, hareket.width);
        Assert.Equal(1, hareket.height);
        player.GetComponent<SpriteRenderer>().size = new Vector3(2, 3, 0);
        // The new size shows in width and height only after a frame has run.
        Scene.Play("-", 1);
        Assert.Equal(2, hareket.width);
        Assert.Equal(3, hareket.height);
    }

    /// <summary>
    /// The box kutu sits at (8, 0); each expected player spot is 1.5 from its centre on the side
    /// the player came from.
    /// </summary>
    [Theory]
    [InlineData(4, 0, "sagda", 6.5, 0)]
    [InlineData(12, 0, "solda", 9.5, 0)]
    [InlineData(8, -4, "yukarida", 8, -1.5)]
    [InlineData(8, 4, "asagida", 8, 1.5)]
    public void Grab_HoldsTheBoxAndSetsThePlayerBesideIt(float x, float y, string konum, float besideX, float besideY)
    {
        player.transform.position = new Vector3(x, y, 0);
        Scene.Play("T", 1);
        Assert.True(hareket.tuttu);
        Assert.Equal(konum, hareket.kutu_konum);
        Near(besideX, besideY, player);
        Near(8, 0, Scene.Get("kutu"));
        Assert.True(Flag("kutu", "aktif"));
        Assert.True(Flag("kutu", "tasi"));
    }

    [Fact]
    public void Grab_AwayFromEveryBoxHoldsNothing()
    {
        // The player starts at the origin, 8 units from the nearest box.
        Scene.Play("T", 1);
        Assert.False(hareket.tuttu);
        Assert.Equal("", hareket.kutu_konum);
        Assert.False(Flag("kutu", "aktif"));
    }

    [Fact]
    public void PushAndPull_MoveTheHeldBoxOnTheGrabbedAxisOnly()
    {
        Scene.Play("RightArrow", 40);
        Scene.Play("T", 1);
        Scene.Play("RightArrow", 10);
        // Ten frames push the box 1 unit, and the player stays 1.5 behind it.
        Near(7.5f, 0, player);
        Near(9, 0, Scene.Get("kutu"));
        Assert.True(Flag("player", "It_soldan"));
        Scene.Play("LeftArrow", 5);
        Near(7, 0, player);
        Near(8.5f, 0, Scene.Get("kutu"));
        Assert.True(Flag("player", "Cek_soldan"));
        Scene.Play("UpArrow", 5);
        // Up and down keys must move neither the player nor the box while it is held on the x
        // axis.
        Scene.Play("DownArrow", 5);
        Near(7, 0, player);
        Near(8.5f, 0, Scene.Get("kutu"));
    }

    [Fact]
    public void Release_LetsTheBoxGo()
    {
        Scene.Play("RightArrow", 40);
        Scene.Play("T", 1);
        Scene.Play("-", 1);
        Scene.Play("T", 1);
        Assert.False(hareket.tuttu);
        Assert.Equal("", hareket.kutu_konum);
        Assert.False(Flag("kutu", "tasi"));
        Scene.Play("LeftArrow", 10);
        Near(5.5f, 0, player);
        Near(8, 0, Scene.Get("kutu"));
    }

    [Fact]
    public void Pair_SlidesTogetherVanishesAndShowsTheResultWhereTheyMet()
    {
        // Moves kutu2 to 5 units from kutu1 at x = -20, where at the start they are 12 apart.
        Scene.Get("kutu2").transform.position = new Vector3(-15, 10, 0);
        Scene.Play("-", 1);
        Assert.True(Flag("kutu1", "etkilesim"));
        Assert.True(Flag("kutu2", "etkilesim"));
        // 260 frames are 5.2 seconds, enough for the pair to meet and vanish.
        Scene.Play("-", 260);
        Assert.False(Scene.Get("kutu1").activeSelf);
        Assert.False(Scene.Get("kutu2").activeSelf);
        Assert.True(Scene.Get("sonuc").activeSelf);
        Near(-20, 10, Scene.Get("sonuc"));
    }

    [Fact]
    public void Pair_DoesNotSlideWhileFarOrHeld()
    {
        Scene.Play("UpArrow", 100);
        Near(-8, 10, Scene.Get("kutu2"));
        Assert.False(Flag("kutu2", "etkilesim"));
        Scene.Play("LeftArrow", 40);
        Scene.Play("T", 1);
        Scene.Play("LeftArrow", 30);
        Scene.Play("-", 50);
        Assert.True(Flag("kutu2", "etkilesim"));
        Near(-11, 10, Scene.Get("kutu2"));
        Scene.Play("T", 1);
        Scene.Play("-", 50);
        Near(-12, 10, Scene.Get("kutu2"));
    }

    [Fact]
    public void Pair_WaitsWhileThePartnerIsHeld()
    {
        Scene.Play("LeftArrow", 150);
        Scene.Play("UpArrow", 100);
        Scene.Play("T", 1);
        Scene.Play("RightArrow", 40);
        Scene.Play("-", 50);
        Near(-16, 10, Scene.Get("kutu1"));
        Near(-8, 10, Scene.Get("kutu2"));
        Scene.Play("T", 1);
        Scene.Play("-", 50);
        Near(-9, 10, Scene.Get("kutu2"));
    }

    [Fact]
    public void Pair_WithNoResultBoxVanishesAlone()
    {
        // Clearing the name before any frame runs leaves the pair with no box to show.
        Scene.Get("kutu2").GetComponent<kutumoevment>().sonuc_kutu_name = "";
        Scene.Get("kutu2").transform.position = new Vector3(-15, 10, 0);
        Scene.Play("-", 260);
        Assert.False(Scene.Get("kutu2").activeSelf);
        Assert.False(Scene.Get("sonuc").activeSelf);
    }
}

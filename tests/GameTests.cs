/*
 * Drives the game through Game.Begin and Game.Run, the calls the console host makes, and reads
 * results back by finding live objects by name. Each test opens with Game.Begin, whose frame
 * clears the objects an earlier test left and builds the title screen anew. Positions are compared
 * with a tolerance because they are sums of float steps.
 */
using UnityEngine;
using Xunit;

// What the game does, driven through the start's own scenes and the stand-in's frame loop. One class: the engine is static.
public class GameTests
{
    /// <summary>
    /// Once the click frame ends the sample scene has been built, but its scripts get Start only on
    /// the next frame run.
    /// </summary>
    private static void InSampleScene()
    {
        Game.Begin();
        Game.Run("click=Button");
    }

    private static GameObject Find(string name) => GameObject.Find(name);

    private static Vector3 At(string name) => Find(name).transform.position;

    private static void Place(string name, float x, float y) => Find(name).transform.position = new Vector3(x, y, 0f);

    private static float Alpha(string name) => Find(name).GetComponent<SpriteRenderer>().color.a;

    private static bool Anim(string name, string flag) => Find(name).GetComponent<Animator>().GetBool(flag);

    [Fact]
    public void TitleButtonLoadsSampleSceneWhoseReferencesFindTheCharacters()
    {
        InSampleScene();
        // One empty frame so the new scene's scripts run Start before the references are read.
        Game.Run("");

        var reference = Find("GameManager").GetComponent<ReferenceScript>();
        Assert.Equal("SampleScene", Engine.scene);
        Assert.Same(Find("Player").GetComponent<PlayerScript>(), reference.player);
        Assert.Same(Find("Police").GetComponent<EnemyScript>(), reference.enemy);
        Assert.Same(Find("InvisMan").GetComponent<InvisEnemyScript>(), reference.invisEnemy);
        Assert.Same(Find("BuffPolice").GetComponent<SuperStrengthEnemyScript>(), reference.superStrengthEnemy);
        Assert.Same(Find("GunPolice").GetComponent<GunEnemyScript>(), reference.gunEnemy);
    }

    [Fact]
    public void KeyOneOnTheTitleScreenLoadsTheTitleScreenAgain()
    {
        Game.Begin();
        var button = Find("Button");

        Game.Run("Alpha1");

        Assert.Equal("TitleScreen", Engine.scene);
        Assert.NotSame(button, Find("Button"));
    }

    [Fact]
    public void PlayerWalksDiagonallyAtMoveSpeedAndKeepsFacingWhenIdle()
    {
        InSampleScene();

        // The first frame reads the keys; the next ten move 0.1 each, normalized on the diagonal.
        Game.Run("W D 11");
        // Each step is 0.1 along the diagonal, about 0.0707 on each axis, so ten steps reach
        // 0.707.
        Assert.Equal(0.707f, At("Player").x, 0.01f);
        Assert.Equal(0.707f, At("Player").y, 0.01f);
        Assert.True(Anim("Player", "isMoving"));
        Assert.True(Anim("Player", "facingBack"));
        Assert.False(Anim("Player", "facingRight"));

        Game.Run("2");
        Assert.False(Anim("Player", "isMoving"));
        Assert.True(Anim("Player", "facingBack"));
    }

    [Fact]
    public void ClickedEnemyWalksWhileThePlayerStandsUntilFReleasesIt()
    {
        InSampleScene();

        Game.Run("click=BuffPolice");
        Game.Run("D 11");
        // Ten steps of 0.1 carry BuffPolice from 0 to 1, while the player and the other enemies
        // keep their places.
        Assert.Equal(1f, At("BuffPolice").x, 0.01f);
        Assert.True(Anim("BuffPolice", "isMoving"));
        Assert.True(Anim("BuffPolice", "facingRight"));
        Assert.Equal(0f, At("Player").x, 0.01f);
        Assert.Equal(3f, At("Police").x, 0.01f);

        // The release frame still moves by the last velocity.
        Game.Run("F");
        var released = At("BuffPolice").x;
        // With control back, the player walks ten steps left to -1 and BuffPolice stays exactly
        // where the release left it.
        Game.Run("A 11");
        Assert.Equal(released, At("BuffPolice").x);
        Assert.False(Anim("BuffPolice", "isMoving"));
        Assert.Equal(-1f, At("Player").x, 0.01f);
        Assert.True(Anim("Player", "facingLeft"));
    }

    [Fact]
    public void GunPoliceTakesNoControl()
    {
        InSampleScene();

        Game.Run("click=GunPolice");
        Game.Run("D 11");

        Assert.Equal(-3f, At("GunPolice").x, 0.01f);
        Assert.Equal(1f, At("Player").x, 0.01f);
    }

    [Fact]
    public void ControlledInvisManTogglesItsSeeThroughWithG()
    {
        InSampleScene();

        Game.Run("click=InvisMan");
        Game.Run("G");
        Assert.Equal(0.2f, Alpha("InvisMan"), 0.001f);
        // The empty frame lets G go up, so the second G is a fresh press for GetKeyDown.
        Game.Run("");
        Game.Run("G");
        Assert.Equal(1f, Alpha("InvisMan"), 0.001f);
    }

    [Fact]
    public void HitBoxGoesToThePressedSideAndMovesWithThePlayer()
    {
        InSampleScene();

        Game.Run("W");
        Assert.Equal(0.6f, At("HitBox").y - At("Player").y, 0.001f);

        // Six frames give five steps of 0.1, as in the diagonal test, and the hitbox swings to
        // half a unit left of the player.
        Game.Run("A 6");
        Assert.Equal(-0.5f, At("HitBox").x - At("Player").x, 0.001f);
        Assert.Equal(0f, At("HitBox").y - At("Player").y, 0.001f);
        Assert.Equal(-0.5f, At("Player").x, 0.01f);
    }

    [Fact]
    public void GDestroysAnEnemyInTheHitBoxButLeavesAWall()
    {
        InSampleScene();

        // The hitbox starts 0.6 below the player.
        Place("Player", 0f, -2.4f);
        // The player at (0, -2.4) puts the hitbox at (0, -3), right on BuffPolice; at (3, 3.6)
        // below, it sits on the Wall.
        Game.Run("G");
        Assert.Null(Find("BuffPolice"));

        Place("Player", 3f, 3.6f);
        Game.Run("G");
        Assert.NotNull(Find("Wall"));
    }

    [Fact]
    public void KeyOneTogglesSeeThroughForPlayerAndCharTwoOnlyOnceInvisManIsGone()
    {
        InSampleScene();

        // While InvisMan is alive, Alpha1 leaves both alphas at 1; the empty frame after each
        // press lets the key go up so the next press counts.
        Game.Run("Alpha1");
        Game.Run("");
        Assert.Equal(1f, Alpha("Player"), 0.001f);
        Assert.Equal(1f, Alpha("CharTwo"), 0.001f);

        // This puts the hitbox on InvisMan at (0, 3) for G.
        Place("Player", 0f, 3.6f);
        Game.Run("G");
        Game.Run("Alpha1");
        Game.Run("");
        Assert.Null(Find("InvisMan"));
        Assert.Equal(0.2f, Alpha("Player"), 0.001f);
        Assert.Equal(0.2f, Alpha("CharTwo"), 0.001f);

        Game.Run("Alpha1");
        Game.Run("");
        Assert.Equal(1f, Alpha("Player"), 0.001f);
        Assert.Equal(1f, Alpha("CharTwo"), 0.001f);
    }

    [Fact]
    public void KeyTwoBreaksAWallOnlyOnceBuffPoliceIsGone()
    {
        InSampleScene();

        Place("Player", 3f, 3.6f);
        Game.Run("Alpha2");
        Assert.NotNull(Find("Wall"));

        Place("Player", 0f, -2.4f);
        Game.Run("G");
        Place("Player", 3f, 3.6f);
        Game.Run("Alpha2");
        Assert.Null(Find("Wall"));
    }

    [Fact]
    public void WhileControllingGBreaksAWallAndSparesAnEnemy()
    {
        InSampleScene();

        Game.Run("click=Police");
        Place("Player", 0f, -2.4f);
        Game.Run("G");
        Assert.NotNull(Find("BuffPolice"));

        Place("Player", 3f, 3.6f);
        Game.Run("G");
        Assert.Null(Find("Wall"));
    }

    [Fact]
    public void CharTwoFollowsTheStepAndStopsWithinOneUnit()
    {
        InSampleScene();

        Game.Run("5");
        // Five frames take CharTwo from -2 to -1.5, steps of 0.1 toward the player at 0.
        Assert.Equal(-1.5f, At("CharTwo").x, 0.01f);

        Game.Run("20");
        var stopped = At("CharTwo").x;
        Game.Run("5");
        Assert.Equal(stopped, At("CharTwo").x);
        Assert.InRange(-stopped, 0.9f, 1f);
    }

    [Fact]
    public void DoorOpensForItsKeyPoliceOnly()
    {
        InSampleScene();

        // Both boxes are 1 wide, so they overlap once their centres are less than 1 apart; the
        // player at 5.5 touches the door, which stays.
        Place("Player", 5.5f, 0f);
        Game.Run("");
        Assert.NotNull(Find("Door"));

        Game.Run("click=Police");
        // From x = 3, Police passes x = 5 after about twenty steps of 0.1 and reaches the door's
        // box within these frames.
        Game.Run("D 25");
        Assert.Null(Find("Door"));
    }
}

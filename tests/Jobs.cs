/*
 * Exercises the game's scripts through whole scenes made by the example's builders, driving them
 * with Engine frames and contacts and with Play. Each test asserts on the scene's name, which
 * objects are shown, the player's velocity, health and energy, and sprite names. Every
 * Engine.Frame is 0.02 s of game time, so timings are checked by bracketing a moment, as 2.4 s and
 * 2.6 s bracket the menu's appearance. No gravity or friction acts, so velocities stay as the
 * scripts set them and can be compared exactly.
 */
using UnityEngine;
using Xunit;

/** One test a job of the game, with the rules it rests on, through the example's scenes. */
public class Jobs
{
    [Fact]
    public void MenuShowsAfterItsAnimationThenAKeyLoadsIntro()
    {
        Play.Load("Menu");
        Engine.Frame(0, "Jump"); // a key before the menu shows does nothing
        Play.Wait(2.4f);
        Assert.False(Play.Shown("Menu"));
        Play.Wait(0.2f);
        Assert.True(Play.Shown("Menu"));
        Assert.Equal("Menu", Play.Scene);
        // Jump was not held in the frame before, so it counts as newly pressed again. The load
        // that LoadScene asks for runs at the end of that same frame, so the scene has already
        // changed when Frame returns.
        Engine.Frame(0, "Jump");
        Assert.Equal("Intro", Play.Scene);
    }

    [Fact]
    public void IntroLoadsTutorialAfter31Seconds()
    {
        Play.Load("Intro");
        // The two waits bracket 31 seconds: 30.9 s still in Intro, 31.1 s in Tutorial.
        Play.Wait(30.9f);
        Assert.Equal("Intro", Play.Scene);
        Play.Wait(0.2f);
        Assert.Equal("Tutorial", Play.Scene);
    }

    [Fact]
    public void RunKeepsFiveTowardTheHeldKeyAndStopsWithNone()
    {
        Play.Load("Tutorial");
        Play.Wait(0.1f, 1);
        Assert.Equal(5, Play.Velocity.x);
        Play.Wait(0.1f, -1);
        Assert.Equal(-5, Play.Velocity.x);
        // Facing is the sign of the player's x scale, which also mirrors the melee hitbox and ray
        // origin.
        Assert.Equal(-1, GameObject.Find("Player").transform.localScale.x);
        // One frame with no direction brings the speed straight to 0.
        Engine.Frame(0);
        Assert.Equal(0, Play.Velocity.x);
    }

    [Fact]
    public void JumpNeedsTheGroundEachTime()
    {
        Play.Load("Tutorial");
        Play.Touch("Player", "Ground");
        // A leave sends only the feet trigger's exit, which is enough to leave the player off the
        // ground.
        Engine.Leave(GameObject.Find("Player"), GameObject.Find("Ground"));
        Engine.Frame(0, "Jump");
        Assert.Equal(0, Play.Velocity.y);
        Play.Touch("Player", "Ground");
        Engine.Frame(0, "Jump");
        Assert.Equal(75, Play.Velocity.y);
        Play.Wait(0.1f);
        Engine.Frame(0, "Jump");
        Assert.Equal(75, Play.Velocity.y); // no second jump in the air
        Play.Touch("Player", "Ground");
        Engine.Frame(0, "Jump");
        // With no gravity, the first jump's 75 is still there, so a second jump from the ground
        // adds another 75 to make 150.
        Assert.Equal(150, Play.Velocity.y);
    }

    [Fact]
    public void DashCostsEnergyAndRunsTwelveTheWayThePlayerFacesForAQuarterSecond()
    {
        Play.Load("Tutorial");
        Engine.Frame(0, "Dash");
        Assert.Equal(8, Play.Health.GetEnergy());
        Play.Wait(0.2f);
        Assert.Equal(12, Play.Velocity.x);
        Play.Wait(0.1f);
        // Still 12 at 0.22 s and 0 by 0.32 s, which brackets the quarter second of dash.
        Assert.Equal(0, Play.Velocity.x);
        // A single frame holding left turns the player, so the next dash goes left with no key
        // held.
        Engine.Frame(-1);
        Engine.Frame(0, "Dash");
        Assert.Equal(-12, Play.Velocity.x);
    }

    [Fact]
    public void NoDashAndNoStunWithoutEnergy()
    {
        Play.Load("Tutorial");
        // Taking away all 9 points empties the energy.
        Play.Health.ChangeEnergy(-9);
        Engine.Frame(0, "Dash");
        Engine.Frame(0, "Stun");
        Assert.Equal(0, Play.Velocity.x);
        Assert.False(GameObject.Find("Slime").GetComponent<Enemy>().isStunned());
    }

    [Fact]
    public void DashJumpIsHighWithNoDirectionAndLongWithOne()
    {
        Play.Load("Tutorial");
        Play.Touch("Player", "Ground");
        Engine.Frame(0, "Dash");
        Play.Wait(0.3f);
        Engine.Frame(0, "Jump");
        Assert.Equal(150, Play.Velocity.y);
        Play.Touch("Player", "Ground");
        Engine.Frame(0, "Dash");
        Play.Wait(0.3f);
        Engine.Frame(1, "Jump");
        // 150 is twice a normal jump's 75, and 97.5 is 1.3 times it.
        Assert.Equal(97.5f, Play.Velocity.y);
    }

    [Fact]
    public void MeleeHitboxShowsForAShortWhileAndDestroysTheEnemyItTouches()
    {
        Play.Load("Tutorial");
        Engine.Frame(0, "Melee");
        Play.Touch("Melee", "Slime");
        // The Slime's holder, Enemy1, is destroyed with it.
        Assert.False(Play.Shown("Enemy1"));
        Play.Wait(0.2f);
        Assert.True(Play.Shown("Melee"));
        Engine.Frame(0, "Melee"); // no new melee while the last one cools down
        Play.Wait(0.2f);
        Assert.False(Play.Shown("Melee"));
    }

    [Fact]
    public void StunCostsEnergyAndLetsADashDestroyTheEnemy()
    {
        Play.Load("Tutorial");
        Engine.Frame(0, "Stun");
        Engine.Frame(0);
        Engine.Frame(0, "Stun"); // no new stun while the last one cools down
        // The second press falls in the cooldown, so two presses cost a single point, 9 down to 8.
        Assert.Equal(8, Play.Health.GetEnergy());
        Engine.Frame(0, "Dash");
        Play.Touch("Player", "Slime");
        Assert.False(Play.Shown("Enemy1"));
        // A dash into a stunned enemy destroys it, and the health stays at its full 7; a plain
        // contact costs one point, as the next test shows.
        Assert.Equal(7, Play.Health.GetHealth());
    }

    [Fact]
    public void StunGoesTheWayThePlayerFacesAndWearsOff()
    {
        Play.Load("Tutorial");
        Engine.Frame(-1);
        Engine.Frame(0, "Stun");
        Enemy bat = GameObject.Find("Bat").GetComponent<Enemy>();
        Assert.True(bat.isStunned());
        Assert.False(GameObject.Find("Slime").GetComponent<Enemy>().isStunned());
        // By 0.8 s the stun has worn off.
        Play.Wait(0.8f);
        Assert.False(bat.isStunned());
    }

    [Fact]
    public void EnemyContactHurtsAndKnocksBackWithNoControlForHalfASecond()
    {
        Play.Load("Tutorial");
        Play.Touch("Player", "Slime");
        Assert.Equal(6, Play.Health.GetHealth());
        Assert.Equal(-50, Play.Velocity.x);
        Play.Wait(0.4f, 1);
        // Holding right for 0.42 s leaves the knockback of -50 unchanged; by 0.62 s control is
        // back and the run speed of 5 returns.
        Assert.Equal(-50, Play.Velocity.x);
        Play.Wait(0.2f, 1);
        Assert.Equal(5, Play.Velocity.x);
    }

    [Fact]
    public void SpikesHurtRefillEnergyAndSendThePlayerBackToTheSpawnPoint()
    {
        Play.Load("Tutorial");
        Engine.Frame(0, "Dash");
        Play.Touch("Player", "Spikes");
        Assert.Equal(6, Play.Health.GetHealth());
        // The dash had spent one point (9 to 8), and the spikes bring the energy back to 9.
        Assert.Equal(9, Play.Health.GetEnergy());
        Assert.Equal(-4, GameObject.Find("Player").transform.position.x);
    }

    [Fact]
    public void HealthBarShowsASegmentAPointThenTheLastOneThenDeath()
    {
        Play.Load("Tutorial");
        Play.Touch("Player", "Spikes");
        // Each spike touch costs one point, so 7 becomes 6 and Health7 is hidden.
        Assert.True(Play.Shown("Health6"));
        Assert.False(Play.Shown("Health7"));
        for (int i = 0; i < 5; i++)
        {
            Play.Touch("Player", "Spikes");
        }
        // After six touches one point is left: it is shown as HealthLast instead of Health1, and
        // the seventh touch kills the player.
        Assert.False(Play.Shown("Health1"));
        Assert.True(Play.Shown("HealthLast"));
        Play.Touch("Player", "Spikes");
        Assert.Equal("Death Scene", Play.Scene);
    }

    [Fact]
    public void EnergyBarShowsTheEnergyThatRefillsOneASecondFiveSecondsAfterTheLastSpend()
    {
        Play.Load("Tutorial");
        Engine.Frame(0, "Dash");
        Play.Wait(0.3f);
        Engine.Frame(0, "Dash");
        Assert.True(Play.Shown("Energy7"));
        Assert.False(Play.Shown("Energy9"));
        // The refill starts 5 s after the second dash: still 7 at 4.9 s, 8 at 5.1 s, 8 at 5.8 s,
        // and 9 by 6.2 s.
        Play.Wait(4.9f);
        Assert.Equal(7, Play.Health.GetEnergy());
        Play.Wait(0.2f);
        Assert.Equal(8, Play.Health.GetEnergy());
        Play.Wait(0.7f);
        Assert.Equal(8, Play.Health.GetEnergy());
        Play.Wait(0.4f);
        Assert.True(Play.Shown("Energy9"));
    }

    [Fact]
    public void LeversFlipOnceEachTurnTheDoorAndCutMaxEnergy()
    {
        Play.Load("Tutorial");
        Play.Touch("Player", "Lever1");
        // A second touch of the same lever changes nothing: max energy falls 9 to 6 only once, and
        // Lever2 takes it to 3.
        Play.Touch("Player", "Lever1");
        Assert.Equal("lever flipped", Play.Sprite("Lever1"));
        Assert.Equal("d1", Play.Sprite("Door"));
        Assert.Equal(6, Play.Health.GetMaxEnergy());
        Play.Touch("Player", "Lever2");
        Assert.Equal("d2", Play.Sprite("Door"));
        Assert.Equal(3, Play.Health.GetMaxEnergy());
    }

    [Fact]
    public void DoorEndsTheLevelOnlyAfterBothLevers()
    {
        Play.Load("Tutorial");
        Play.Touch("Player", "Lever1");
        Play.Touch("Player", "Door");
        Assert.Equal("Tutorial", Play.Scene);
        Play.Touch("Player", "Lever2");
        Play.Touch("Player", "Door");
        Assert.Equal("End Screen", Play.Scene);
    }

    [Fact]
    public void SpikeLeverTakesTheSpikesAway()
    {
        Play.Load("Tutorial");
        Play.Touch("Player", "SpikeLever");
        // Gone or inactive, the spikes are no longer found.
        Assert.False(Play.Shown("Spikes"));
        Assert.Equal("lever flipped", Play.Sprite("SpikeLever"));
    }

    [Fact]
    public void PauseFreezesTheGameUntilPressedAgain()
    {
        Play.Load("Tutorial");
        Engine.Frame(0, "Stun");
        Engine.Frame(0, "Pause");
        Assert.True(Play.Shown("PauseMenu"));
        Assert.False(Play.Shown("HUD"));
        // The Stun before the pause spent a point, so six seconds of running time would have
        // refilled it; frozen, neither the energy nor the speed changes.
        Play.Wait(6, 1);
        Assert.Equal(0, Play.Velocity.x);
        Assert.Equal(8, Play.Health.GetEnergy()); // no refill while time stands still
        Engine.Frame(0, "Pause");
        Assert.False(Play.Shown("PauseMenu"));
        Assert.True(Play.Shown("HUD"));
        Engine.Frame(1);
        Assert.Equal(6, Play.Velocity.x, 3);
    }

    [Fact]
    public void CreditsStayEightSecondsThenRiseTwelveUnits()
    {
        Play.Load("End Screen");
        Play.Wait(7.9f);
        Assert.Equal(-12, GameObject.Find("Credits").transform.position.y);
        Play.Wait(20);
        // The credits have risen about 12 units, ending within -0.01 and 0.21 of y 0.
        Assert.InRange(GameObject.Find("Credits").transform.position.y, -0.01f, 0.21f);
    }

    [Fact]
    public void CubesShowOneOfTheirRotationsEveryTenthOfASecond()
    {
        Play.Load("Tutorial");
        SpriteRenderer cube = GameObject.Find("Cube2").GetComponent<SpriteRenderer>();
        Sprite[] rotations = cube.GetComponent<CubeRenderScript>().rotations;
        Assert.Contains(cube.sprite, rotations);
        cube.sprite = null;
        // Six frames, 0.12 s, are enough for a rotation sprite to replace the cleared one.
        Play.Wait(0.12f);
        Assert.Contains(cube.sprite, rotations);
    }
}

/*
 * Drives the first map with scripted host input and frame steps, and checks the hero's movement,
 * the story events, the mini-game hand-off and return, the lose and end screens, and the map's
 * moving props. Each test starts fresh through GameTest and calls Map to load man1 and take the
 * hero's transform. It then alternates Host.Run commands, whose numbers count frames, with
 * Engine.Step, and Seconds counts 60 frames as a second. Some tests set the static flags
 * dichuyen.isMove, data.mini1 or data.mini2 before loading, and these change what the map shows.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Man1Tests : GameTest
{
    /// <summary>
    /// Set by Map. A reload destroys the object behind it, so tests that reload look it up again.
    /// </summary>
    Transform hero;

    void Map()
    {
        Load("man1");
        // Load already steps the frame the scene comes up in, and this extra frame lets the new
        // scene's scripts run once before a test reads or moves anything.
        Engine.Step(1);
        hero = Find("nhanvat").transform;
    }

    [Fact]
    public void ArrowKeysWalkTheHeroWithItsStepSound()
    {
        Map();
        var animator = hero.GetComponent<Animator>();
        var steps = hero.GetComponent<AudioSource>();
        // Thirty frames are half a second and carry the hero from x 0 to 1, so it walks two units
        // a second. A positive x scale means it faces right.
        Host.Run("Right 30");
        Assert.Equal(1f, hero.position.x, 3);
        Assert.True(hero.localScale.x > 0);
        Assert.True(animator.GetBool("isRunning"));
        Assert.Contains(steps.clip, steps.played);
        // Fifteen frames move the full 0.5 on each axis at once, so a diagonal is not slowed. The
        // negative x scale flips the hero to face left.
        Host.Run("Left+Up 15");
        Assert.Equal(0.5f, hero.position.x, 3);
        Assert.Equal(0.5f, hero.position.y, 3);
        Assert.True(hero.localScale.x < 0);
        // A second of standing still must stop the run animation and add no step sounds.
        int played = steps.played.Count;
        Host.Run("wait 60");
        Assert.False(animator.GetBool("isRunning"));
        Assert.Equal(played, steps.played.Count);

        // With isMove cleared, the keys neither move the hero nor start the run animation.
        dichuyen.isMove = false;
        Host.Run("Right 30");
        Assert.Equal(0.5f, hero.position.x, 3);
        Assert.False(animator.GetBool("isRunning"));
    }

    [Fact]
    public void TheDuckAndBanditEventsPlayOnceEach()
    {
        Map();
        var talk = hero.GetComponent<dichuyen>().evenVit;
        Host.Run("Right 60");
        Assert.True(talk.gameObject.activeSelf);
        Assert.False(dichuyen.isMove);
        float stoppedAt = hero.position.x;
        // xUnit's StartsWith takes the expected prefix first. So this checks that the text shown
        // so far is a start of the full line, and the next check that it is not the whole line
        // yet: the line appears a piece at a time.
        Assert.StartsWith(talk.txtNPC.text, "Vịt của tôi!");
        Assert.NotEqual("Vịt của tôi!", talk.txtNPC.text);
        // Held keys do nothing while the dialogue runs.
        Host.Run("Right 10");
        Assert.Equal(stoppedAt, hero.position.x);

        // Seconds(3) is 180 frames. By then the reply shows, the dialogue is closed, movement is
        // back, the duck is destroyed and the thief runs; three seconds more hide the thief.
        Engine.Step(Seconds(3));
        Assert.Equal("Để cháu đuổi!", talk.txtUser.text);
        Assert.False(talk.gameObject.activeSelf);
        Assert.True(dichuyen.isMove);
        Assert.Null(Find("vit"));
        var thief = Find("skcuopvit");
        Assert.True(thief.GetComponent<Animator>().GetBool("isRun"));
        Engine.Step(Seconds(3));
        Assert.False(thief.activeSelf);

        // Walking back across the trigger and over it again must not reopen the dialogue.
        Host.Run("Left 30");
        Host.Run("Right 30");
        Assert.False(talk.gameObject.activeSelf);

        // Further right the bandit event opens. Once it closes, the gun and the next-level marker
        // appear, and later steps destroy the bandits and then the marker.
        Host.Run("Right 70");
        var robbers = hero.GetComponent<dichuyen>().even2;
        Assert.True(robbers.gameObject.activeSelf);
        Engine.Step(Seconds(3));
        Assert.False(robbers.gameObject.activeSelf);
        Assert.Equal("Bọn cướp", robbers.txtNameNPC.text);
        Assert.True(Find("sung").activeSelf);
        Assert.True(Find("nextlv").activeSelf);
        Engine.Step(Seconds(3));
        Assert.Null(Find("bandao"));
        Engine.Step(Seconds(6));
        Assert.Null(Find("nextlv"));
    }

    [Fact]
    public void TheMeetingSwapsThePortraitAndHidesItsNpc()
    {
        // The meeting needs the first mini-game done, so the flag is set before the map loads.
        data.mini1 = true;
        Map();
        var meeting = hero.GetComponent<dichuyen>().even3;
        Host.Run("Down 30");
        Assert.True(meeting.gameObject.activeSelf);
        Assert.True(Find("NPC").activeSelf);
        Assert.False(dichuyen.isMove);
        // After 24 frames the player portrait has moved off its first sprite.
        Engine.Step(24);
        Assert.NotEqual(meeting.imgUser.sprite, meeting.sprUser[0]);
        // Seconds(2.5f) is 150 frames, after which check is set and the NPC portrait shows spcDC.
        // Two seconds later the meeting closes, destroys its NPC and gives movement back.
        Engine.Step(Seconds(2.5f));
        Assert.True(meeting.check);
        Assert.Same(meeting.spcDC, meeting.imgNPC.sprite);
        Engine.Step(Seconds(2));
        Assert.False(meeting.gameObject.activeSelf);
        Assert.Null(Find("NPC"));
        Assert.True(dichuyen.isMove);
    }

    [Fact]
    public void MiniGameTriggersLoadTheShootersAndTheMapComesBackFurtherOn()
    {
        Map();
        // From x 5, twenty frames of walking right reach the first mini-game.
        hero.position = new Vector3(5, 0, 0);
        Host.Run("Right 20");
        Assert.True(data.mini1);
        var bar = Find<Slider>("minigame1");
        Assert.Equal("bg1", Find<Image>("minigame1").sprite.name);
        // The bar fills over time. One second in, it sits between 0.4 and 0.7; 72 frames more end
        // the mini-game, store 1 under PreviousSceneState and load man2.
        Engine.Step(Seconds(1));
        Assert.InRange(bar.value, 0.4f, 0.7f);
        Engine.Step(Seconds(1.2f));
        Assert.Equal(1, PlayerPrefs.GetInt("PreviousSceneState"));
        Assert.Equal("man2", Scene);

        // Reloading man1 after the mini-game puts the hero at a return spot, with objsk3 and the
        // duck gone and sung and objsk4 active.
        Map();
        Assert.Equal(new Vector3(-4.91f, -4.66f, 0), hero.position);
        Assert.Null(Find("objsk3"));
        Assert.Null(Find("vit"));
        Assert.True(Find("sung").activeSelf);
        Assert.True(Find("objsk4").activeSelf);
        // Five frames down from y -7 set mini2, and 132 frames later man3 is loaded.
        hero.position = new Vector3(-4.91f, -7, 0);
        Host.Run("Down 5");
        Assert.True(data.mini2);
        Engine.Step(Seconds(2.2f));
        Assert.Equal("man3", Scene);

        // With both flags set, the map comes back at a second return spot, with objsk4 and objsk5
        // removed.
        Map();
        Assert.Equal(new Vector3(4.27f, -8.62f, 0), hero.position);
        Assert.Null(Find("objsk4"));
        Assert.Null(Find("objsk5"));
    }

    [Fact]
    public void TheDogEndsTheRunAndResetStartsTheMapAgain()
    {
        Map();
        // Walking up 75 frames and waiting four seconds ends the run with the lose panel and
        // frozen movement.
        Host.Run("Up 75");
        Host.Run("wait 240");
        Assert.True(Find("panelThua").activeSelf);
        Assert.False(dichuyen.isMove);
        // Clicking choilai reloads the map. The panel is gone and movement is back, and the old
        // hero is destroyed, so it is found again.
        Host.Run("click choilai");
        Assert.True(dichuyen.isMove);
        Assert.Null(Find("panelThua"));
        hero = Find("nhanvat").transform;
        // The new hero starts at y 0 and again walks two units a second.
        Assert.Equal(0f, hero.position.y);
        Host.Run("Up 30");
        Assert.Equal(1f, hero.position.y, 3);
    }

    [Fact]
    public void TheEndSpotShowsTheEndAndItsButtonQuits()
    {
        // The end spot only counts once the second mini-game is done.
        data.mini2 = true;
        Map();
        Host.Run("Down 30");
        Assert.True(Find("EndGame").activeSelf);
        // Clicking thoat quits, which the engine records in Engine.quit.
        Host.Run("click thoat");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EnteringALayoutTriggerFromBelowDrawsTheHeroInFront()
    {
        Map();
        var drawn = hero.GetComponent<SpriteRenderer>();
        // Going down 40 frames sets the hero's sorting order to 10. Going on down and then back up
        // 20 frames sets it to 15.
        Host.Run("Down 40");
        Assert.Equal(10, drawn.sortingOrder);
        Host.Run("Down 60");
        Host.Run("Up 20");
        Assert.Equal(15, drawn.sortingOrder);
    }

    [Fact]
    public void TheMarkerBlinksAndOpensItsPopupAndTheGuideCloses()
    {
        Map();
        var marker = Find<SpriteRenderer>("danhdau");
        // The marker's alpha is about 0.5 after 28 frames and under 0.1 after 61, so it fades as
        // it blinks.
        Engine.Step(28);
        Assert.Equal(0.5f, marker.color.a, 1);
        Engine.Step(33);
        Assert.True(marker.color.a < 0.1f);
        // Clicking the marker opens the imgEven popup and freezes movement. dong destroys the
        // popup and gives movement back, and x destroys the guide.
        Host.Run("click danhdau");
        Assert.Equal("imgEven", Find<Image>("popup").sprite.name);
        Assert.False(dichuyen.isMove);
        Host.Run("click dong");
        Assert.Null(Find("popup"));
        Assert.True(dichuyen.isMove);

        Assert.True(Find("huongdan").activeSelf);
        Host.Run("click x");
        Assert.Null(Find("huongdan"));
    }

    [Fact]
    public void TheCameraFollowsTheHeroAndTheCloudsDriftAndJumpBack()
    {
        Map();
        var view = Find("Main Camera").transform;
        // The camera eases after the hero: just after the hero reaches x 1 it lags between 0.1 and
        // 0.99, keeps y 0 and z -10, and two seconds later it matches the hero to one decimal.
        Host.Run("Right 30");
        Assert.InRange(view.position.x, 0.1f, 0.99f);
        Assert.Equal(0f, view.position.y);
        Assert.Equal(-10f, view.position.z);
        Host.Run("wait 120");
        Assert.Equal(hero.position.x, view.position.x, 1);

        // The cloud may drifts right one unit a second. Pushed to 9.99, four frames take it over
        // its edge and it jumps back to -20.
        var cloud = Find("may").transform;
        float x = cloud.position.x;
        Engine.Step(60);
        Assert.Equal(x + 1, cloud.position.x, 2);
        cloud.position = new Vector3(9.99f, 6, 0);
        Engine.Step(4);
        Assert.Equal(-20f, cloud.position.x, 1);
        // may1 drifts the other way: from -9.99 it jumps to 5 within two frames, then loses one
        // unit a second.
        var cloud1 = Find("may1").transform;
        cloud1.position = new Vector3(-9.99f, 6, 0);
        Engine.Step(2);
        Assert.Equal(5f, cloud1.position.x, 1);
        Engine.Step(60);
        Assert.Equal(4f, cloud1.position.x, 1);
    }

    [Fact]
    public void PatrolsTurnAtTheirBoundsAndWhenTheyMeet()
    {
        Map();
        // The dog faces left within its first second and turns right 40 frames later.
        var dog = Find("cho").transform;
        Engine.Step(60);
        Assert.True(dog.localScale.x < 0);
        Engine.Step(40);
        Assert.True(dog.localScale.x > 0);

        Map();
        dog = Find("cho").transform;
        // With linh moved to (-0.9, 3) on a fresh map, the dog faces right within 20 frames.
        Find("linh").transform.position = new Vector3(-0.9f, 3, 0);
        Engine.Step(20);
        Assert.True(dog.localScale.x > 0);

        Load("man3");
        var soldier1 = Find("linh1").transform;
        var soldier2 = Find("linh2").transform;
        // In man3 the two soldiers, placed 0.4 apart, both have an x scale of exactly 1 within
        // three frames.
        soldier1.position = new Vector3(1, -4, 0);
        soldier2.position = new Vector3(1.4f, -4, 0);
        Engine.Step(3);
        Assert.Equal(1f, soldier1.localScale.x);
        Assert.Equal(1f, soldier2.localScale.x);
    }

    [Fact]
    public void TheWalkerAnimatesAndWalksToItsEndAndBack()
    {
        Map();
        var walker = Find("nguoidi");
        var frame = walker.GetComponent<SpriteRenderer>();
        // The walker's sprite is listAnim1 by frame 14 and listAnim2 by frame 26. After three
        // seconds it stands at x -3, idle on listAnim0 for a second, then turns to a negative x
        // scale and three seconds on is at x -6.
        Engine.Step(14);
        Assert.Equal("listAnim1", frame.sprite.name);
        Engine.Step(12);
        Assert.Equal("listAnim2", frame.sprite.name);
        Engine.Step(Seconds(3));
        Assert.Equal(-3f, walker.transform.position.x);
        Engine.Step(Seconds(1));
        Assert.Equal("listAnim0", frame.sprite.name);
        Assert.Equal(-3f, walker.transform.position.x);
        Engine.Step(Seconds(1.2f));
        Assert.True(walker.transform.localScale.x < 0);
        Engine.Step(Seconds(3));
        Assert.Equal(-6f, walker.transform.position.x, 1);
    }

    [Fact]
    public void TheDataObjectAndItsFlagsOutliveSceneLoads()
    {
        // The data object is kept across loads, and its static flags are not reset by a load.
        Map();
        var keeper = Find("data");
        data.mini1 = true;
        Load("man2");
        Assert.Same(keeper, Find("data"));
        Assert.True(data.mini1);
    }
}

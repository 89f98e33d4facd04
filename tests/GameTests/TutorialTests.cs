/*
 * Walks slug_tutorial through its lesson stages. The constructor sets Normal controls and adds a
 * far-behind tagged block, a runner and a flat tutorial curve set. It also adds a level-end object
 * whose FadeAndLoad the lesson shares. Run moves the runner 40 units, advances one frame and
 * returns the on-screen text. Tests script key presses and grounding to complete the lesson or
 * send it back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : Scene
{
    slug_tutorial lesson;
    CharacterController runner;
    TextMesh text;

    public TutorialTests()
    {
        Host.Scene(2, "MENU NEW", null);
        PlayerPrefs.SetString("Controls", "Normal");
        new GameObject("BLOCK") { tag = "units" }.transform.position = new Vector3(0, 0, -1000);
        runner = Add<CharacterController>("PLAYER");
        lesson = Add<slug_tutorial>();
        lesson.player1 = runner.transform;
        lesson.player1Controller = runner;
        lesson.newcon = lesson.gameObject.AddComponent<NewCon>();
        text = Add<TextMesh>("TEXT");
        lesson.text1 = text.gameObject;
        lesson.height_jump_curve = Flat(0);
        lesson.segments = Add<level_segment>();
        lesson.segments.curveList = new[] { new myCurve { platform_name = "tutorial", platform_height = Flat(0), platform_land = Flat(1) } };
        lesson.LS = LevelEnd(runner.transform);
        lesson.LS.PushSession.connection = "";
        lesson.FadeAndLoad = lesson.LS.FadeAndLoad;
    }

    string Run()
    {
        runner.transform.position += new Vector3(0, 0, 40);
        Host.Frame();
        return text.text;
    }

    [Fact]
    public void LessonWalksRunJumpAndLandThenEndsTheLevel()
    {
        var stages = new List<int>();
        var texts = new HashSet<string>();
        // At most 3000 frames; the loop stops early once the loaded level becomes MENU NEW.
        for (int frame = 0; frame < 3000 && Application.loadedLevelName != "MENU NEW"; frame++)
        {
            // x is pressed at frame 5 and never released.
            if (frame == 5) Host.Press("x");
            // Grounding follows the stage to fake jumps and landings. In stage 6 the runner is
            // grounded 3 frames in 10, in stages 9 and 11 every other frame, and otherwise always.
            runner.isGrounded = lesson.tutorialStage == 6 ? frame % 10 < 3 : lesson.tutorialStage == 9 || lesson.tutorialStage == 11 ? frame % 2 == 0 : true;
            if (!stages.Contains(lesson.tutorialStage)) stages.Add(lesson.tutorialStage);
            texts.Add(Run());
        }
        // Stages 3 and 10 are never seen at the start of a frame.
        Assert.Equal(new[] { 0, 1, 2, 4, 5, 6, 7, 8, 9, 11, 12 }, stages);
        Assert.Superset(new HashSet<string> { "Hold any button to run", "50 %", "100 %", "release to jump", "1 / 3", "3 / 3", "landing is important",
            "jump!", "hold to land", "land on each platform", "2 / 3", "well done" }, texts);
        Assert.Equal("MENU NEW", Application.loadedLevelName);
        // Finishing is expected to set impatto to 3 and mark the level as both finished and
        // complete.
        Assert.Equal(3, lesson.FadeAndLoad.impatto);
        Assert.Equal(1, lesson.LS.livellofinito);
        Assert.Equal(1, lesson.LS.isLevelComplete);
    }

    [Fact]
    public void LandingWithoutHoldingAndAMissedJumpSendTheLessonBack()
    {
        Host.Frame();
        // With no key held, forcing stage 7 is expected to show the hold-to-land prompt and return
        // the lesson to stage 6.
        lesson.tutorialStage = 7;
        Assert.Equal("hold to land", Run());
        Assert.Equal(6, lesson.tutorialStage);
        lesson.tutorialStage = 2;
        // Dropping the runner below the floor at stage 2 counts as a missed jump. After two steps,
        // a block is expected to sit lowered at -400.
        runner.transform.position = new Vector3(0, -10, runner.transform.position.z);
        Run();
        Run();
        Assert.Contains(GameObject.FindGameObjectsWithTag("units"), block => block.transform.position.y == -400);
        // A hole on the lowered floor becomes the restart point of the next missed jump.
        lesson.height_jump_curve = Flat(-1);
        runner.transform.position = new Vector3(0, -400, runner.transform.position.z);
        Run();
        runner.transform.position = new Vector3(0, -450, runner.transform.position.z);
        Run();
        Run();
        GameObject[] blocks = GameObject.FindGameObjectsWithTag("units");
        // Each block must keep its own z position, so the restart after the second miss does not
        // place two blocks at the same spot.
        Assert.Equal(blocks.Length, blocks.Select(block => block.transform.position.z).Distinct().Count());
    }

    [Fact]
    public void PushEndsTheLevelAfterTenSecondsAndTriggersColourTheCircle()
    {
        TutorialPush push = Add<TutorialPush>();
        push.LS = lesson.LS;
        Renderer circle = Add<Renderer>("TUTORIAL");
        TutorialHoldRelease trigger = Add<TutorialHoldRelease>();
        // The push is expected to end the level only after ten seconds: not yet at 9.9, but done
        // by 10.1.
        Seconds(9.9f);
        Assert.Equal(0, lesson.LS.livellofinito);
        Seconds(0.2f);
        Assert.Equal(1, lesson.LS.livellofinito);
        // With hold at its default, the trigger is expected to turn the TUTORIAL renderer's
        // emission red; with hold false, blue.
        trigger.OnTriggerEnter();
        Assert.Equal(Color.red, circle.material.GetColor("_Emission"));
        trigger.hold = false;
        trigger.OnTriggerEnter();
        Assert.Equal(Color.blue, circle.material.GetColor("_Emission"));
    }
}

/*
 * Exercises the track, input, HUD, progress bar and speed-effect scripts. Each test wires
 * components onto fresh objects with the Scene base's Add and Flat helpers. It then advances the
 * Host by frames or simulated seconds and asserts on transforms, text, audio and static fields.
 * Static fields such as SonicBoom.gold and Cannon.effect keep their values between tests, so the
 * tests that read them zero them first. The Effect helper lets the speed tests attach several
 * scripts to one shared CharacterController.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Scene
{
    [Fact]
    public void PassedPiecesMoveAheadWithTheCurvesGapsAndSteps()
    {
        // A far-behind object with the same "units" tag as the track pieces; the query below
        // excludes it by name, so only the pieces the track creates are checked.
        new GameObject("PIECE") { tag = "units" }.transform.position = new Vector3(0, 0, -1000);
        CharacterController runner = Add<CharacterController>("PLAYER");
        slug track = Add<slug>();
        track.player1 = runner.transform;
        track.player1Controller = runner;
        // Flat(n) curves make each track parameter a constant, so the piece positions asserted
        // below do not vary between runs.
        track.hole_chance = Flat(1);
        track.height_trend = Flat(1);
        track.hole_size = Flat(2);
        track.hole_max = Flat(6);
        track.platform_min = Flat(1);
        track.hole_min = Flat(1);
        Host.Frame();
        GameObject[] pieces = GameObject.FindGameObjectsWithTag("units").Where(p => p.name != "PIECE").ToArray();
        // After the first frame, three pieces are expected 40 units apart, at z 0, 40 and 80.
        Assert.Equal(new[] { 0f, 40f, 80f }, pieces.Select(p => p.transform.position.z));
        // The runner moves to 25, 65 and 105 in turn, each 25 units past one piece, with one frame
        // at each position.
        foreach (float z in new[] { 25f, 65f, 105f })
        {
            runner.transform.position = new Vector3(0, 0, z);
            Host.Frame();
        }
        // The first two pieces are expected to move 120 ahead at ground height. The third is
        // expected 200 ahead and raised to 40, which is how the test sees the hole and height
        // settings take effect.
        Assert.Equal(new[] { "(0, 0, 120)", "(0, 0, 160)", "(0, 40, 280)" }, pieces.Select(p => p.transform.position.ToString()));
        Assert.Equal(3f, track.timeStep);
    }

    [Fact]
    public void NamedCurveSetGivesHeightAndLandAndAnUnknownNameIsAnError()
    {
        level_segment segments = Add<level_segment>();
        // The height curve runs from 0 at time 0 to 2 at time 10, so the midway time 5 is expected
        // to give 1.
        segments.curveList = new[] { new myCurve { platform_name = "tutorial", platform_height = new AnimationCurve(new Keyframe(0, 0), new Keyframe(10, 2)), platform_land = Flat(1) } };
        Assert.Equal(1f, segments.platform_height("tutorial", 5));
        Assert.Equal(1f, segments.platform_land("tutorial", 5f));
        // An unknown curve name is expected to throw IndexOutOfRangeException and also write the
        // error line checked next.
        Assert.Throws<IndexOutOfRangeException>(() => segments.platform_height("missing", 5));
        Assert.Contains("[ERROR] <curve name does not exist>", Host.console);
    }

    [Fact]
    public void AnyKeyIsTheActionForOnePlayerAndAOrLForTwo()
    {
        // In single-player mode any key counts as the action. actiondown is true only on the press
        // frame, action stays true while the key is held, and actionup is true only on the release
        // frame.
        NewCon one = Add<NewCon>();
        Host.Press("x");
        Host.Frame();
        Assert.Equal((true, true, false), (one.actiondown, one.action, one.actionup));
        Host.Frame();
        Assert.Equal((false, true, false), (one.actiondown, one.action, one.actionup));
        Host.Release("x");
        Host.Frame();
        Assert.Equal((false, false, true), (one.actiondown, one.action, one.actionup));
        Host.Frame();
        Assert.False(one.actionup);
        // Each of these tapped keys is expected to leave all three action flags false.
        foreach (string key in new[] { "r", "p", "escape", "m" })
        {
            Tap(key);
            Assert.Equal((false, false, false), (one.actiondown, one.action, one.actionup));
        }

        // Two-player mode: p1 keeps player1 at its default, while p2 has it cleared. l is expected
        // to drive only p2, and a only p1.
        NewCon p1 = Add<NewCon>(), p2 = Add<NewCon>();
        p1.singleplayer = p2.singleplayer = p2.player1 = false;
        Host.Frame();
        Host.Press("l");
        Host.Frame();
        Assert.Equal((false, true), (p1.action, p2.action));
        // l is still held from the step before, so p2 stays active while p1 sees its press frame.
        Host.Press("a");
        Host.Frame();
        Assert.Equal((true, true), (p1.actiondown, p1.action));
    }

    [Fact]
    public void HudShowsSpeedDistanceTimeAndPointsWithEachPickupOnce()
    {
        // gold is static, so it is zeroed here before the pickup and boom code can add to it.
        SonicBoom.gold = 0;
        Valori hud = Add<Valori>();
        hud.gameObject.AddComponent<NewScore>();
        CharacterController runner = hud.giocatore = Add<CharacterController>();
        hud.camera1 = runner.transform;
        hud.testo1 = Add<TextMesh>(); hud.testo2 = Add<TextMesh>(); hud.testo3 = Add<TextMesh>(); hud.testo4 = Add<TextMesh>(); hud.realspeed = Add<TextMesh>();
        TriggerExplode pickup = Add<TriggerExplode>();
        pickup.gameObject.AddComponent<ParticleEmitter>();
        pickup.gameObject.AddComponent<AudioSource>();
        Host.Frame();
        // A velocity of 600 is expected to show as 60.0m/s, a tenth of the raw value, while
        // realspeed prints the raw 600.00.
        runner.velocity = new Vector3(0, 0, 600);
        runner.transform.position = new Vector3(0, 0, 200);
        // The trigger is entered twice, yet the pickup is expected to count once: 1.1 bonus points
        // after about a second.
        pickup.OnTriggerEnter();
        pickup.OnTriggerEnter();
        Seconds(0.98f);
        Assert.Equal(1.1f, NewScore.bonusPoints, 4);
        Assert.True(pickup.particleEmitter.emit && pickup.audio.isPlaying && ColorScore.bonus);
        Assert.Equal(new[] { "60.0m/s", "30m", "1.0secs", "102pts", "600.00" }, new[] { hud.testo1, hud.testo2, hud.testo3, hud.testo4, hud.realspeed }.Select(t => t.text));
        // topSpeed stores the displayed 60. A later frame at 100, which displays as 10, must leave
        // it unchanged.
        Assert.Equal(60f, PlayerPrefs.GetFloat("topSpeed"));
        runner.velocity = new Vector3(0, 0, 100);
        Host.Frame();
        Assert.Equal(60f, PlayerPrefs.GetFloat("topSpeed"));
    }

    [Fact]
    public void ProgressBarFillsTowardTheFinishAndPostShowsItsDistance()
    {
        Transform runner = Add<Transform>();
        MappaPunti bar = Add<MappaPunti>();
        bar.gameObject.AddComponent<TextMesh>();
        bar.gameObject.AddComponent<Renderer>();
        bar.player1 = runner;
        bar.arrivo = Add<Transform>();
        // The finish is at z 10000, and the bar is drawn as ten cells.
        bar.arrivo.position = new Vector3(0, 0, 10000);
        bar.color1 = Color.red;
        PaloDistanza post = Add<PaloDistanza>();
        post.giocatore = runner;
        post.testo = Add<TextMesh>();
        post.transform.position = new Vector3(0, 0, 400);
        Host.Frame();
        // The post is at z 400 and the runner at 0, so the post reads "20": the distance divided
        // by 20.
        Assert.Equal("20", post.testo.text);
        runner.position = new Vector3(0, 0, 2500);
        Host.Frame();
        // At 2500 of 10000 (25%), two of the ten cells are expected to be filled.
        Assert.Equal("[||        ]", bar.this1.text);
        runner.position = new Vector3(0, 0, 9600);
        // At 9600 the bar is expected to read full and take color1 within two frames.
        Host.Frames(2);
        Assert.Equal("[||||||||||]", bar.this1.text);
        Assert.Equal(Color.red, bar.renderer.material.color);
        // Moving back to 0 leaves the bar full, so once complete it is expected not to shrink.
        runner.position = new Vector3(0, 0, 0);
        Host.Frame();
        Assert.Equal("[||||||||||]", bar.this1.text);
    }

    [Fact]
    public void WithoutAFinishTheBarAsksToCheckTheCourse()
    {
        // No arrivo is assigned, so the bar is expected to show a message in place of cells.
        MappaPunti bar = Add<MappaPunti>();
        bar.gameObject.AddComponent<TextMesh>();
        bar.player1 = Add<Transform>();
        Host.Frame();
        Assert.Equal("CHECK COURSE END", bar.this1.text);
    }

    /// <summary>
    /// Builds a T. It points any public player1 or giocatore field at the runner, gives each public
    /// AudioSource field a new source, and fills reverb1 when that field exists. Names that
    /// GetField does not find are filtered out or skipped by the null-conditional call.
    /// </summary>
    static T Effect<T>(CharacterController runner) where T : Component, new()
    {
        T script = Add<T>();
        foreach (var field in new[] { "player1", "giocatore" }.Select(n => typeof(T).GetField(n)).Where(f => f != null)) field.SetValue(script, runner);
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioSource))) field.SetValue(script, Add<AudioSource>());
        typeof(T).GetField("reverb1")?.SetValue(script, Add<AudioReverbFilter>());
        return script;
    }

    [Fact]
    public void SpeedGivesBoomReverbGlowBlurGoldFieldOfViewAndMusic()
    {
        // Cannon.effect is static, so it starts from 0 here.
        Cannon.effect = 0;
        PlayerPrefs.SetFloat("Volume", 1);
        GlowEffect glow = Add<Camera>("CAMERACOLORI").gameObject.AddComponent<GlowEffect>();
        GrayscaleEffect gray = Add<Camera>("CAMERABN").gameObject.AddComponent<GrayscaleEffect>();
        CharacterController runner = Add<CharacterController>();
        SonicBoom boom = Effect<SonicBoom>(runner);
        Effect<NewEffect>(runner);
        SpeedCameraFOV fov = Effect<SpeedCameraFOV>(runner);
        // With fattore 1000, the camera is expected at a field of view of 79 at speed 300 and
        // about 91.3 at speed 710.
        fov.fattore = 1000;
        fov.gameObject.AddComponent<Camera>();
        SpeedMusicBase music = Effect<SpeedMusicBase>(runner);
        music.gameObject.AddComponent<AudioSource>();
        runner.velocity = new Vector3(0, 0, 300);
        Host.Frame();
        Assert.Equal(79f, fov.camera.fieldOfView);
        // At speed 300 the music is expected at pitch and volume 0.5. At 500 the pitch is expected
        // to be 0.8.
        Assert.Equal((0.5f, 0.5f), (music.audio.pitch, music.audio.volume));
        runner.velocity = new Vector3(0, 0, 500);
        Host.Frame();
        Assert.Equal(0.8f, music.audio.pitch);
        // At 596 the boom is expected to play while the reverb stays off.
        runner.velocity = new Vector3(0, 0, 596);
        Host.Frame();
        Assert.True(boom.boomSound.isPlaying);
        Assert.False(boom.reverb1.enabled);
        boom.boomSound.isPlaying = false;
        runner.velocity = new Vector3(0, 0, 610);
        Host.Frame();
        // At 610 the expected state is: effect 0.06, glow tint (1, 0.7, 0), listener volume
        // halved, reverb on and wind silent.
        Assert.Equal(0.06f, Cannon.effect, 4);
        Assert.Equal((1f, 0.7f, 0f), (glow.glowTint.r, glow.glowTint.g, glow.glowTint.b));
        Assert.Equal(0.5f, AudioListener.volume);
        Assert.True(boom.reverb1.enabled);
        Assert.Equal(0f, boom.vento.volume);
        // One second later the boom is expected to have stopped, gold to be about 50, the effect
        // to have faded below 0.01 and grayscale to be on.
        Seconds(1f);
        Assert.False(boom.boomSound.isPlaying);
        Assert.InRange(SonicBoom.gold, 49, 51);
        Assert.True(Cannon.effect < 0.01f);
        Assert.True(gray.enabled);
        runner.velocity = new Vector3(0, 0, 710);
        Host.Frame();
        Assert.False(gray.enabled);
        Assert.Equal(91.3f, fov.camera.fieldOfView, 3);
        // At rest, grayscale comes back, the glow tint turns black and the listener volume returns
        // to 1.
        runner.velocity = new Vector3(0, 0, 0);
        Host.Frame();
        Assert.True(gray.enabled);
        Assert.Equal(Color.black, glow.glowTint);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void SpeedBandsAndTheBoomRearmingBelowItsMark()
    {
        PlayerPrefs.SetFloat("Volume", 1);
        Add<Camera>("CAMERACOLORI").gameObject.AddComponent<GlowEffect>();
        GrayscaleEffect gray = Add<Camera>("CAMERABN").gameObject.AddComponent<GrayscaleEffect>();
        CharacterController runner = Add<CharacterController>();
        SpeedEffects effects = Effect<SpeedEffects>(runner);
        SonicBoom_legacy legacy = Effect<SonicBoom_legacy>(runner);
        SpeedMusicGold music = Effect<SpeedMusicGold>(runner);
        music.gameObject.AddComponent<AudioSource>().volume = 0.5f;
        // Speeds of 596, 590 and 596: the boom is expected to fire, stay quiet below 595, then
        // fire again. Dropping under the mark rearms it.
        foreach (float speed in new[] { 596f, 590f, 596f })
        {
            // Clearing isPlaying before each step means a true value can only come from the frame
            // just run.
            effects.boomSound.isPlaying = legacy.boomSound.isPlaying = false;
            runner.velocity = new Vector3(0, 0, speed);
            Host.Frame();
            Assert.Equal(speed > 595, effects.boomSound.isPlaying && legacy.boomSound.isPlaying);
        }
        // The wind volume is expected at 0.5813954 after the last 596 frame.
        Assert.Equal(0.5813954f, effects.vento.volume);
        legacy.enabled = false;
        // The gold music starts at 0.5 and is expected to be quieter by now. At 650 it is expected
        // to rise again while the listener is muted.
        float quieter = music.audio.volume;
        Assert.True(quieter < 0.5f);
        runner.velocity = new Vector3(0, 0, 650);
        Host.Frame();
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(music.audio.volume > quieter);
        // At 710 the expected state is: full listener and wind volume, grayscale off, reverb on
        // and music pitch 1.
        runner.velocity = new Vector3(0, 0, 710);
        Host.Frame();
        Assert.Equal((1f, 1f), (AudioListener.volume, effects.vento.volume));
        Assert.False(gray.enabled);
        Assert.True(effects.reverb1.enabled);
        Assert.Equal(1f, music.audio.pitch);
    }
}

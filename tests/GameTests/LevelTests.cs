using System;
using System.Linq;
using System.Threading;
using MySqlConnector;
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
    static LoadAndScore_mysql Level(int index, string difficulty, int score)
    {
        // The level end is only built inside the scene callback, so it is captured here and stays
        // null until the scene is loaded.
        LoadAndScore_mysql end = null;
        // Each level is registered under its index with a name of LEVEL plus the index, and scene
        // 7 is LOADING, the name the tests expect a finished level to move on to.
        Host.Scene(index, "LEVEL" + index, () => end = LevelEnd(Add<Transform>("PLAYER")));
        Host.Scene(7, "LOADING", null);
        PlayerPrefs.SetString("Difficulty", difficulty);
        Application.LoadLevel(index);
        Host.Frame();
        // The score is set only after the frame that built the scene, so it is the value the level
        // end sees when the run ends.
        Valori.punteggio = score;
        return end;
    }

    static void Fall(LoadAndScore_mysql end)
    {
        // LevelEnd sets altezzamorte to -300, so a height of -301 puts the runner just past that
        // line, and the single frame after it lets the level end see the fall.
        end.giocatore.position = new Vector3(0, -301, 0);
        Host.Frame();
    }

    [Fact]
    public void FallEndsTheRunOnceStoresTotalsRecordsAndTheSession()
    {
        // A score drawn at random from 100000 to 999998 lets the database query by score find this
        // run's row and not one left by an earlier run.
        int score = new System.Random().Next(100000, 999999);
        PlayerPrefs.SetString("Controls", "Normal");
        LoadAndScore_mysql end = Level(1, "Forte", score);
        (Valori.velocita, Valori.distanza, Valori.puntiBonus, SonicBoom.gold, NewScore.bonusPoints) = (55.5f, 321, 176, 7, 4.2f);
        Host.Frame();
        // Before the fall the score camera is still off and no GUI is drawn, so a run that has not
        // ended shows nothing.
        Assert.False(end.scorecamera.enabled);
        Assert.Empty(Drawn());
        Fall(end);
        // The extra frames after the fall check that the run ends once; the totals below would be
        // larger if the fall were counted on each frame.
        Host.Frames(3);
        // Worked example: 4.2 bonus points show as "4 = 176", and distance 321 shows as "321.0".
        // The score gets "\n best!" because this fresh player has no stored best for scene 1 at
        // Forte.
        Assert.Equal(new[] { "55.5", "321.0", "4 = 176", "7", score + "\n best!" }, new[] { end.testovelocita, end.testodistanza, end.testobonus, end.testogold, end.testopunti }.Select(t => t.text));
        Assert.Equal(new[] { "55.5 m/s", "321.0 m", "4 dots", "7 gold", score + " pts", "Press R to retry" }, Drawn());
        // The player starts fresh in every test, so each total equals this one run. Scene 1 at
        // Forte stores its best under "score1-2".
        Assert.Equal(new[] { 321, 7, 4, 7, score }, new[] { "totalDistance", "totalGold", "totalDots", "bestGold", "score1-2" }.Select(PlayerPrefs.GetInt));
        string row = null;
        using (var db = new MySqlConnection(end.PushSession.connection))
        {
            db.Open();
            var query = new MySqlCommand("SELECT CONCAT_WS(' ', level_id, difficulty_id, control_id, user_id, hands_on, level_complete, distance, gold, dots) FROM session WHERE score = @score", db);
            query.Parameters.AddWithValue("@score", score);
            // The row may only appear some time after the fall. The loop tries up to 200 times,
            // sleeping 20 ms each time, which is about 4 seconds of wall time, and runs a frame on
            // every try.
            for (int i = 0; i < 200 && row == null; i++)
            {
                Host.Frame();
                Thread.Sleep(20);
                row = (string)query.ExecuteScalar();
            }
        }
        // The fields come in the order of the CONCAT_WS list, and the last three are the run's 321
        // distance, 7 gold and 4 dots.
        Assert.Equal("2 3 2 1 1 0 321 7 4", row);
        // Five seconds is 250 frames at 0.02 s each. By then the level has moved on to LOADING,
        // and "fallen" and "totalDistance" still show one run counted once.
        Seconds(5f);
        Assert.Equal("LOADING", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("fallen"));
        Assert.Equal(321, PlayerPrefs.GetInt("totalDistance"));
    }

    [Fact]
    public void BestScoresAreKeptPerSceneAndDifficultyAndATieIsNoRecord()
    {
        // Each tuple gives the scene, the difficulty and the PlayerPrefs key that is expected to
        // hold that scene's best. Scene 5 stores its best under "random-2" and is the only one
        // expected to set "completeRandom-2".
        foreach (var (scene, difficulty, key) in new[] { (3, "Lento", "score3-1"), (4, "Furioso", "score4-3"), (5, "Forte", "random-2"), (6, "Furioso", "bonus-3") })
        {
            // Every pass starts from a fresh host, so a stored best of 9000 set for one pass
            // cannot leak into the next.
            Host.Reset();
            PlayerPrefs.SetInt(key, 9000);
            LoadAndScore_mysql end = Level(scene, difficulty, 12000);
            // These runs read no row back from the database, and the connection string is left
            // empty for them.
            end.PushSession.connection = "";
            Fall(end);
            Assert.Equal("12000\n best!", end.testopunti.text);
            Assert.Equal(12000, PlayerPrefs.GetInt(key));
            Assert.Equal(scene == 5 ? 1 : 0, PlayerPrefs.GetInt("completeRandom-2"));
        }
        Host.Reset();
        PlayerPrefs.SetInt("score2-1", 5000);
        LoadAndScore_mysql tie = Level(2, "Lento", 5000);
        tie.PushSession.connection = "";
        Fall(tie);
        // A score of 5000 against a stored best of 5000 shows no "best!", so only a higher score
        // counts as a record.
        Assert.Equal("5000", tie.testopunti.text);
    }

    [Fact]
    public void RestartDeathAndTheFallIntoTheNextLevel()
    {
        LoadAndScore_mysql end = Level(2, "Lento", 10);
        end.PushSession.connection = "";
        // While the game is paused, holding R does not restart the level; the level stays at index
        // 2.
        PauseTime.paused = true;
        Host.Press("r");
        Host.Frame();
        Assert.Equal(2, Application.loadedLevel);
        PauseTime.paused = false;
        // R is still held, so the frame after unpausing restarts the run through LOADING.
        Host.Frame();
        Assert.Equal("LOADING", Application.loadedLevelName);

        end = Level(2, "Lento", 10);
        end.PushSession.connection = "";
        Host.Release("r");
        // Death is set for one frame only, and that is enough to end the run and show the score,
        // here a best because nothing was stored.
        Death.dead = true;
        Host.Frame();
        Death.dead = false;
        Assert.Equal("10\n best!", end.testopunti.text);

        LevelFallLoader fall = Add<LevelFallLoader>();
        fall.player1 = end.giocatore;
        // At a height of -601 the fall loader is expected to pick CAIROLI as the next level and go
        // to it through LOADING.
        end.giocatore.position = new Vector3(0, -601, 0);
        Host.Frame();
        Assert.Equal("CAIROLI", PlayerPrefs.GetString("CurrentLevel"));
        Assert.Equal("LOADING", Application.loadedLevelName);
    }

    [Fact]
    public void PauseStopsTimeAndSoundShowsTheOverlayAndEscapeGoesToTheMenu()
    {
        Host.Scene(2, "MENU NEW", null);
        PlayerPrefs.SetString("Difficulty", "Furioso");
        PlayerPrefs.SetFloat("Volume", 1);
        Add<PauseTime>().mySkin = Skin();
        Host.Frame();
        // With "Furioso" chosen, the pause script sets a time scale of 1.2.
        Assert.Equal(1.2f, Time.timeScale);
        Tap("p");
        // Tap takes two frames, and one more frame lets the overlay draw. Pausing sets both the
        // time scale and the stored volume to 0.
        Host.Frame();
        Assert.Equal((0f, 0f), (Time.timeScale, PlayerPrefs.GetFloat("Volume")));
        Assert.Equal(new[] { "Press P to exit Pause", "Hold any button to clear the screen", "Press ESC to ga back to Menu", "YOU ARE CURRENTLY OFFLINE" }, Drawn());
        Tap("p");
        // Unpausing brings back 1.2 and the volume of 1 that was stored before the pause.
        Assert.Equal((1.2f, 1f), (Time.timeScale, PlayerPrefs.GetFloat("Volume")));
        Assert.Empty(Drawn());
        Tap("p");
        Host.Frame();
        Host.Press("escape");
        Host.Frame();
        // Escape during a pause loads MENU NEW and also restores the time scale and volume.
        Assert.Equal("MENU NEW", Application.loadedLevelName);
        Assert.Equal((1.2f, 1f), (Time.timeScale, PlayerPrefs.GetFloat("Volume")));
    }

    [Fact]
    public void PauseOverlayNamesTheOnlineUserAndHidesWhileAKeyIsHeld()
    {
        PlayerPrefs.SetString("name", "RUNNER");
        Add<PauseTime>().mySkin = Skin();
        Tap("p");
        Host.Frame();
        // user_id_volatile is static and shared by every test. It is put back to 1 in the finally
        // block even if the assertion fails.
        login_script.user_id_volatile = 42;
        try
        {
            Host.Frame();
            Assert.Equal("RUNNER - ONLINE", Drawn().Last());
        }
        finally { login_script.user_id_volatile = 1; }
        // Holding any key clears the overlay for as long as the key is held.
        Host.Press("x");
        Host.Frame();
        Assert.Empty(Drawn());
    }

    [Fact]
    public void MuteTogglesVolumeYChangesTheMusicAndJumpsSoundByScheme()
    {
        Add<Mute>();
        // The first press of M stores a volume of 1 and the second stores 0. With the time scale
        // at 0 the key does nothing, so the volume stays 0.
        Tap("m");
        Assert.Equal(1f, PlayerPrefs.GetFloat("Volume"));
        Tap("m");
        Assert.Equal(0f, PlayerPrefs.GetFloat("Volume"));
        Time.timeScale = 0;
        Tap("m");
        Time.timeScale = 1;
        Assert.Equal(0f, PlayerPrefs.GetFloat("Volume"));

        MusicVolume music = Add<MusicVolume>();
        music.gameObject.AddComponent<AudioSource>().volume = 0.5f;
        // Holding Y with Up for 50 frames raises the volume from 0.5 to 0.55. The check allows an
        // error of 3 decimal places, and the value is also drawn in the "button2" style.
        Host.Press("y");
        Host.Press("up");
        Seconds(1f);
        Assert.Equal(0.55f, music.audio.volume, 3);
        Assert.Equal(new[] { "0.55" }, Drawn("button2"));
        Host.Release("up");
        Host.Release("y");

        SaltoOK jump = Add<SaltoOK>();
        jump.player1 = Add<CharacterController>();
        jump.saltoAudio = Add<AudioSource>();
        jump.NewCon = jump.gameObject.AddComponent<NewCon>();
        foreach (string scheme in new[] { "Normal", "Atomic" })
        {
            PlayerPrefs.SetString("Controls", scheme);
            // isPlaying is set to false before each scheme, so each check sees only the sound
            // started by that press or release.
            jump.saltoAudio.isPlaying = false;
            Host.Press("x");
            Host.Frame();
            // With "Atomic" the jump sound starts when X is pressed; with "Normal" it starts only
            // when X is released.
            Assert.Equal(scheme == "Atomic", jump.saltoAudio.isPlaying);
            Host.Release("x");
            Host.Frame();
            Assert.True(jump.saltoAudio.isPlaying);
        }
    }

    [Fact]
    public void TwoPlayerRaceJudgesTheFirstPastTheFinishOnce()
    {
        // The win counters are static, so they are set to zero first or earlier tests would change
        // the score lines.
        TRAGUARDO.p1nwins = TRAGUARDO.p2nwins = 0;
        Host.Scene(7, "LOADING", null);
        TRAGUARDO race = Add<TRAGUARDO>();
        race.mySkin = Skin();
        race.player1Transform = Add<Transform>();
        race.player2Transform = Add<Transform>();
        Host.Frame();
        // Each player is shown a hold prompt, and pressing A clears player 1's prompt.
        Assert.Equal(new[] { "HOLD A", "HOLD L" }, Drawn());
        Host.Press("a");
        Host.Frame();
        Assert.Equal(new[] { "HOLD L" }, Drawn());
        // Player 2 passes z 1000 first. The ten frames before player 1 falls to -700 check that
        // the result is judged once: the wins come out 0 and 1.
        race.player2Transform.position = new Vector3(0, 0, 1001);
        Host.Frames(10);
        race.player1Transform.position = new Vector3(0, -700, 0);
        Host.Frame();
        Assert.Equal(new[] { "HOLD L", "P1 LOSES", "P2 WINS!", "SCORE: [0]", "SCORE: [1]" }, Drawn());
        Assert.Equal((0, 1), (TRAGUARDO.p1nwins, TRAGUARDO.p2nwins));
        // No level is loaded 5.5 s (275 frames) after the finish, but one is within the next 0.6 s
        // (30 frames).
        Seconds(5.5f);
        Assert.Equal("", Application.loadedLevelName);
        Seconds(0.6f);
        Assert.Equal("LOADING", Application.loadedLevelName);
    }

    [Fact]
    public void RunnerHandsAndDoorAnimateWithTheRun()
    {
        CharacterController runner = Add<CharacterController>();
        RunningAnimation body = Add<RunningAnimation>();
        body.giocatore = runner;
        body.Corsa = new AnimationClip { name = "Corsa" };
        body.Fermo = new AnimationClip { name = "Fermo" };
        Animation clips = body.gameObject.AddComponent<Animation>();
        handsAnimation hands = Add<handsAnimation>();
        hands.player1 = runner;
        hands.gameObject.AddComponent<Animation>();
        Porta door = Add<Porta>();
        door.player1 = runner.transform;
        door.transform.position = new Vector3(0, 0, 500);
        door.gameObject.AddComponent<Animation>().clip = new AnimationClip { name = "open" };

        // A forward speed of 250 is expected to play "Corsa" at speed 2, while the run-hands clip
        // plays at speed 1.
        runner.velocity = new Vector3(0, 0, 250);
        Seconds(2.1f);
        Assert.Equal(2f, clips["Corsa"].speed);
        Assert.True(clips.IsPlaying("Corsa"));
        Assert.True(hands.animation.IsPlaying("run hands"));
        Assert.Equal(1f, hands.animation["run hands"].speed);
        runner.velocity = new Vector3(0, 0, 5);
        Seconds(2.1f);
        // Leaving the ground stops "Corsa" and plays the jump-hands clip.
        runner.isGrounded = false;
        Host.Frame();
        Assert.False(clips.IsPlaying("Corsa"));
        Assert.True(hands.animation.IsPlaying("jump hands"));
        runner.isGrounded = true;
        runner.velocity = new Vector3(0, 0, 0);
        // Standing still plays the idle-hands clip at once, but "Fermo" starts only between 4.9
        // and 5.1 seconds, that is between 245 and 255 frames.
        Seconds(4.9f);
        Assert.False(clips.IsPlaying("Fermo"));
        Assert.True(hands.animation.IsPlaying("idle hands"));
        Seconds(0.2f);
        Assert.True(clips.IsPlaying("Fermo"));

        Assert.False(door.animation.IsPlaying("open"));
        // The door is at z 500, so moving the runner to z 450 brings it within 50 units and starts
        // "open". After the clip is stopped, the next frame does not start it again.
        runner.transform.position = new Vector3(0, 0, 450);
        Host.Frame();
        Assert.True(door.animation.IsPlaying("open"));
        door.animation.Stop("open");
        Host.Frame();
        Assert.False(door.animation.IsPlaying("open"));
    }

    [Fact]
    public void HandsAreHiddenWhenTurnedOff()
    {
        // A "Hands" value of 1 is expected to remove the child FINGERS and to deactivate the hands
        // object.
        PlayerPrefs.SetInt("Hands", 1);
        handsAnimation hands = Add<handsAnimation>();
        new GameObject("FINGERS").transform.parent = hands.transform;
        Host.Frame();
        Assert.Null(GameObject.Find("FINGERS"));
        Assert.False(hands.gameObject.active);
    }

    [Fact]
    public void ComplexSkinSpawnsShortLivedDebrisAheadWithoutColliders()
    {
        PlayerPrefs.SetString("Skin", "complex");
        CharacterController runner = Add<CharacterController>();
        // The runner is at z 100, and the spawner is expected to be at z 1000. Every debris cube
        // must lie within 5000 of that point and have no collider.
        runner.transform.position = new Vector3(0, 0, 100);
        RANDOMIZER spawner = Add<RANDOMIZER>();
        spawner.player1 = runner;
        Host.Frames(20);
        Assert.Equal(1000f, spawner.transform.position.z);
        GameObject[] cubes = Cubes();
        Assert.NotEmpty(cubes);
        Assert.All(cubes, c => Assert.Null(c.collider));
        Assert.All(cubes, c => Assert.InRange(c.transform.position.z, 1000 - 5000, 1000 + 5000));
        // Changing the skin to "pure" spawns no more debris, and all cubes are gone within 2.1 s
        // (105 frames).
        PlayerPrefs.SetString("Skin", "pure");
        Seconds(2.1f);
        Assert.Empty(Cubes());
    }

    /// <summary>
    /// Debris is found as untagged objects named "Cube".
    /// </summary>
    static GameObject[] Cubes() { return GameObject.FindGameObjectsWithTag("Untagged").Where(o => o.name == "Cube").ToArray(); }
}

// Plays the host's part that Unity plays for the game: it builds the level scene from the game's own
// scripts with the values its inspector would hold (blank placeholders for art and sound), then runs
// frames with Action held, speeding the runner along the track as physics would, and drops it below
// altezzamorte to end the run.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    static T Add<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

    static GUISkin Skin()
    {
        return new GUISkin { customStyles = Enumerable.Range(0, 30).Select(i => new GUIStyle { name = "style" + i }).ToArray() };
    }

    static AnimationCurve Flat(float value) { return new AnimationCurve(new Keyframe(0, value), new Keyframe(1000, value)); }

    static CharacterController runner;
    static Valori hud;
    static LoadAndScore_mysql end;

    static void Main()
    {
        Host.SetScreen(1280, 800);
        Host.Scene(1, "CAVOUR", Level);
        Host.Scene(7, "LOADING", null);
        PlayerPrefs.SetFloat("Volume", 1f);
        PlayerPrefs.SetString("Difficulty", "Forte");
        Application.LoadLevel("CAVOUR");
        Host.Frame();

        Host.Press("space");
        for (int frame = 1; frame <= 300; frame++)
        {
            runner.velocity = new Vector3(0, 0, Math.Min(2.5f * frame, 650f));
            Vector3 p = runner.transform.position;
            runner.transform.position = new Vector3(p.x, p.y, p.z + runner.velocity.z * 0.02f);
            Host.Frame();
            if (frame % 60 == 0)
                Console.WriteLine("HUD  " + hud.testo1.text + "  " + hud.testo2.text + "  " + hud.testo3.text + "  " + hud.testo4.text + "  (gold " + SonicBoom.gold + ")");
        }
        Host.Release("space");
        runner.isGrounded = false;
        runner.velocity = new Vector3(0, -50, runner.velocity.z);
        runner.transform.position = new Vector3(0, -400, runner.transform.position.z);
        for (int frame = 0; frame < 100; frame++)
        {
            Host.Frame();
            System.Threading.Thread.Sleep(20);
        }

        Console.WriteLine("END OF LEVEL");
        foreach (GUI.Drawn d in Host.drawn.Where(d => d.style == "newscore" || d.style == "menutitle" || d.style == "button3")) Console.WriteLine("  " + d.text);
        Console.WriteLine("  side display: " + end.testopunti.text.Replace("\n", " "));
        Console.WriteLine("STORED TOTALS  distance " + PlayerPrefs.GetInt("totalDistance") + ", gold " + PlayerPrefs.GetInt("totalGold")
            + ", dots " + PlayerPrefs.GetInt("totalDots") + ", best gold " + PlayerPrefs.GetInt("bestGold") + ", best Forte score " + PlayerPrefs.GetInt("score1-2"));
        Console.WriteLine("STATISTICS PAGE");
        foreach (GUI.Drawn d in Host.drawn.Where(d => d.style == "stats")) Console.WriteLine("  " + d.text);
    }

    static void Level()
    {
        runner = Add<CharacterController>("PLAYER");
        runner.gameObject.AddComponent<NewCon>();
        new GameObject("PIECE") { tag = "units" }.AddComponent<Collider>();

        slug track = Add<slug>("TRACK");
        track.player1 = runner.transform;
        track.player1Controller = runner;
        track.hole_chance = Flat(0.3f);
        track.hole_size = Flat(2f);
        track.height_trend = Flat(1f);
        track.hole_max = Flat(3f);
        track.hole_min = Flat(1f);
        track.platform_min = Flat(4f);

        hud = Add<Valori>("HUD");
        hud.giocatore = runner;
        hud.camera1 = runner.transform;
        hud.testo1 = Add<TextMesh>("SPEED");
        hud.testo2 = Add<TextMesh>("DISTANCE");
        hud.testo3 = Add<TextMesh>("TIME");
        hud.testo4 = Add<TextMesh>("POINTS");
        hud.realspeed = Add<TextMesh>("REALSPEED");
        hud.gameObject.AddComponent<NewScore>();

        Add<Camera>("CAMERACOLORI").gameObject.AddComponent<GlowEffect>();
        SonicBoom boom = Add<SonicBoom>("SONICBOOM");
        boom.player1 = runner;
        boom.boomSound = boom.gameObject.AddComponent<AudioSource>();
        boom.reverb1 = boom.gameObject.AddComponent<AudioReverbFilter>();
        boom.vento = Add<AudioSource>("WIND");

        Add<PauseTime>("PAUSE").mySkin = Skin();

        end = Add<LoadAndScore_mysql>("LEVELEND");
        end.mySkin = Skin();
        end.altezzamorte = -300;
        end.giocatore = runner.transform;
        end.scorecamera = Add<Camera>("SCORECAMERA");
        end.testovelocita = Add<TextMesh>("END SPEED");
        end.testodistanza = Add<TextMesh>("END DISTANCE");
        end.testobonus = Add<TextMesh>("END DOTS");
        end.testogold = Add<TextMesh>("END GOLD");
        end.testopunti = Add<TextMesh>("END POINTS");
        foreach (TextMesh t in new[] { end.testobonus, end.testogold }) t.gameObject.AddComponent<Renderer>();
        end.FadeAndLoad = end.gameObject.AddComponent<FadeAndLoad>();
        end.PushSession = end.gameObject.AddComponent<SessionPusher>();
        string db = Environment.GetEnvironmentVariable("RUNNER_DB");
        if (db != null) end.PushSession.connection = db;

        GUIstatistics stats = Add<GUIstatistics>("STATISTICS");
        stats.mySkin = Skin();
        stats.GUIscript = stats.gameObject.AddComponent<GUIscript>();
        stats.GUIscript.currentmenu = 6;
        stats.GUIscript.contentwidth = 900;
    }
}

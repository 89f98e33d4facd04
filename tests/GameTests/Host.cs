// The host's part in the tests: a fresh player for each test, objects with inspector values and blank
// placeholders, and frames run on the stand-in engine. Tests share the engine's static state, so they run one at a time.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected Scene()
    {
        Host.Reset();
        Host.SetScreen(1280, 800);
    }

    protected static T Add<T>(string name = "object") where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

    protected static GUISkin Skin()
    {
        return new GUISkin { customStyles = Enumerable.Range(0, 30).Select(i => new GUIStyle { name = "style" + i }).ToArray() };
    }

    protected static AnimationCurve Flat(float value) { return new AnimationCurve(new Keyframe(0, value)); }

    protected static void Seconds(float seconds) { Host.Frames((int)Math.Round(seconds / 0.02f)); }

    protected static string[] Drawn(string style = null)
    {
        return Host.drawn.Where(d => style == null || d.style == style).Select(d => d.text).ToArray();
    }

    /// <summary>Presses a key for one frame, then releases it for one frame.</summary>
    protected static void Tap(string key)
    {
        Host.Press(key);
        Host.Frame();
        Host.Release(key);
        Host.Frame();
    }

    /// <summary>The level end as a level scene holds it.</summary>
    protected static LoadAndScore_mysql LevelEnd(Transform runner)
    {
        LoadAndScore_mysql end = Add<LoadAndScore_mysql>("LEVELEND");
        end.mySkin = Skin();
        end.altezzamorte = -300;
        end.giocatore = runner;
        end.scorecamera = Add<Camera>("SCORECAMERA");
        end.testovelocita = Add<TextMesh>();
        end.testodistanza = Add<TextMesh>();
        end.testobonus = Add<TextMesh>();
        end.testogold = Add<TextMesh>();
        end.testopunti = Add<TextMesh>();
        end.testobonus.gameObject.AddComponent<Renderer>();
        end.testogold.gameObject.AddComponent<Renderer>();
        end.FadeAndLoad = end.gameObject.AddComponent<FadeAndLoad>();
        end.PushSession = end.gameObject.AddComponent<SessionPusher>();
        return end;
    }
}

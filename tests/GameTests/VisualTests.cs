/*
 * Checks the display scripts: low-quality settings, skin layer masks, small per-object tweaks, a
 * timed destroy and a raycast visibility check. Each test adds components, runs Host frames or
 * seconds, and asserts on renderers, cameras, lights and RenderSettings.
 */
using UnityEngine;
using Xunit;

public class VisualTests : Scene
{
    [Fact]
    public void LowQualityTurnsEffectsOffAndLightsTheFog()
    {
        // "low" quality is expected to turn off all five effects on both cameras and enable the
        // light. It should also switch on linear fog ending at 1300, with color2 on the light and
        // color3 as the ambient light.
        PlayerPrefs.SetString("quality", "low");
        shaderDisable low = Add<shaderDisable>();
        low.gameObject.AddComponent<Light>().enabled = false;
        low.camera1 = Add<Camera>();
        low.camera2 = Add<Camera>();
        Behaviour[] effects = {
            low.camera1.gameObject.AddComponent<EdgeDetectEffectNormals>(), low.camera1.gameObject.AddComponent<GrayscaleEffect>(),
            low.camera1.gameObject.AddComponent<Vignetting>(), low.camera2.gameObject.AddComponent<GlowEffect>(), low.camera2.gameObject.AddComponent<Fisheye>() };
        low.player1 = Add<CharacterController>();
        low.color2 = Color.blue;
        low.color3 = Color.red;
        Host.Frame();
        Assert.All(effects, e => Assert.False(e.enabled));
        Assert.True(low.light.enabled);
        Assert.True(RenderSettings.fog);
        Assert.Equal((FogMode.Linear, 1300f), (RenderSettings.fogMode, RenderSettings.fogEndDistance));
        Assert.Equal((Color.blue, Color.red), (low.light.color, RenderSettings.ambientLight));
        low.player1.velocity = new Vector3(0, 0, 700);
        Host.Frame();
        // At speed 700 the light's blue channel is expected to read 0.98.
        Assert.Equal(0.98f, low.light.color.b, 3);
    }

    [Fact]
    public void SkinTextRendererTextureCameraAndWallSettings()
    {
        Camera camera = Add<Camera>();
        camera.gameObject.AddComponent<Skin>();
        PlayerPrefs.SetString("Skin", "pure");
        Host.Frame();
        // The "pure" skin is expected to show layer 18 and hide layer 24; "complex" does the
        // reverse.
        Assert.Equal((1 << 18, 0), (camera.cullingMask & 1 << 18, camera.cullingMask & 1 << 24));
        PlayerPrefs.SetString("Skin", "complex");
        Host.Frame();
        Assert.Equal((0, 1 << 24), (camera.cullingMask & 1 << 18, camera.cullingMask & 1 << 24));

        BlackText text = Add<BlackText>();
        text.gameObject.AddComponent<Renderer>();
        RenderEnable shown = Add<RenderEnable>();
        shown.gameObject.AddComponent<Renderer>().enabled = false;
        TextureSize texture = Add<TextureSize>();
        texture.gameObject.AddComponent<GUITexture>();
        TimeDestroy timed = Add<TimeDestroy>("TIMED");
        timed.gameObject.AddComponent<Camera>().enabled = false;
        makeblind wall = Add<makeblind>();
        wall.Player1 = Add<Transform>();
        wall.Player1.position = new Vector3(5, 5, 1000);
        Host.Frame();
        Assert.Equal(Color.black, text.renderer.material.color);
        Assert.True(shown.renderer.enabled);
        Assert.Equal((0.25f, 320f, 320f), (texture.transform.position.x, texture.guiTexture.pixelInset.width, texture.guiTexture.pixelInset.height));
        Assert.True(timed.camera.enabled);
        // The player sits at (5, 5, 1000), and the wall is expected to be placed on the axis at z
        // 1417.
        Assert.Equal(new Vector3(0, 0, 1417), wall.transform.position);
        // TIMED is expected to survive 7.9 seconds and be gone by 8.1.
        Seconds(7.9f);
        Assert.NotNull(GameObject.Find("TIMED"));
        Seconds(0.2f);
        Assert.Null(GameObject.Find("TIMED"));
    }

    [Fact]
    public void RendererShowsOnlyWithAClearLineWithinAThousand()
    {
        GameObject raycaster = new GameObject("RAYCASTER");
        RaycastCheck check = Add<RaycastCheck>();
        check.gameObject.AddComponent<Renderer>();
        // A raycaster at z 500 with nothing in the way is expected to leave the renderer shown.
        raycaster.transform.position = new Vector3(0, 0, 500);
        Host.Frame();
        Assert.True(check.renderer.enabled);
        Collider wall = Add<Collider>();
        // A collider at x 0.4 is expected to block the line, while at x 1.6 it is expected not to.
        wall.transform.position = new Vector3(0.4f, 0, 250);
        Host.Frame();
        Assert.False(check.renderer.enabled);
        wall.transform.position = new Vector3(1.6f, 0, 250);
        Host.Frame();
        Assert.True(check.renderer.enabled);
        // At a distance of 1000 the renderer is expected to be hidden even with a clear line.
        raycaster.transform.position = new Vector3(0, 0, 1000);
        Host.Frame();
        Assert.False(check.renderer.enabled);
    }
}

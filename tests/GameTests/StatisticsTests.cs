/*
 * Checks the statistics, trophy and scores pages drawn by GUIstatistics. The constructor wires in
 * a skin, a GUIscript and named textures. Page selects a menu and submenu, runs one frame, and
 * returns whatever was drawn in one style: its text, or the texture's name when the text is null.
 * Each test seeds PlayerPrefs and compares these lists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StatisticsTests : Scene
{
    readonly GUIstatistics stats;

    public StatisticsTests()
    {
        stats = Add<GUIstatistics>();
        stats.mySkin = Skin();
        stats.GUIscript = stats.gameObject.AddComponent<GUIscript>();
        stats.GUIscript.contentwidth = 900;
        // Named textures let Page report which image was drawn. The medal arrays below hold only
        // nulls.
        stats.TEXTvoid = new Texture { name = "void" };
        stats.TEXTcomplete = new Texture { name = "complete" };
        stats.TEXTbest = new Texture { name = "best" };
        stats.TEXTtrophy = Enumerable.Range(0, 10).Select(i => new Texture { name = "trophy" + i }).ToArray();
        stats.allmedals = new Texture[15];
        stats.trophymedals = new Texture[5];
        stats.trophymedals2 = new Texture[5];
    }

    string[] Page(int menu, string submenu, string style)
    {
        stats.GUIscript.currentmenu = menu;
        stats.currentSubmenu = submenu;
        Host.Frame();
        // A text item reports its string, and an image item reports its texture name; an unnamed
        // image or a missing image gives null.
        return Host.drawn.Where(d => d.style == style).Select(d => d.text ?? d.image?.name).ToArray();
    }

    [Fact]
    public void PagesListTotalsBestScoresWithMedalsAndTrophies()
    {
        PlayerPrefs.SetInt("totalDistance", 1234);
        PlayerPrefs.SetFloat("topSpeed", 101.25f);
        PlayerPrefs.SetInt("fallen", 3);
        PlayerPrefs.SetInt("totalDots", 999);
        PlayerPrefs.SetInt("bestGold", 12);
        PlayerPrefs.SetInt("totalGold", 40);
        // Expected formats: distance padded to seven digits, speed to one decimal (101.25 shows as
        // 101.3), and dots and gold padded to four digits.
        Assert.Equal(new[] { "TOTAL DISTANCE: 0001234 METERS", "MAX SPEED: 101.3 METERS PER SECOND", "FALLEN: 3 TIMES", "TOTAL DOTS: 0999 COLLECTED",
            "MAX GOLD: 0012 FOILS", "TOTAL GOLD: 0040 FOILS" }, Page(6, "statistics", "stats"));
        PlayerPrefs.SetInt("complete1-1-1", 1);
        PlayerPrefs.SetInt("score1-1-1", 15000);
        string[] scores = Page(8, "scores", "stats");
        // The first stats entry is expected to be the first track's name, and entry 15 its score
        // of 15000.
        Assert.Equal(("Cairoli Complex Adagio", "15000"), (scores[0], scores[15]));
        Assert.Equal("best", Page(8, "scores", "medals")[0]);
        string[] trophies = Page(7, "medals", "trophy");
        // With this data, only trophies 2 and 9 are expected to be drawn; the other slots come
        // back as null.
        Assert.Equal(new[] { null, null, "trophy2", null, null, null, null, null, null, "trophy9" }, trophies);
    }

    [Fact]
    public void MedalsNeedACompletedRunAndTenOrTwentyThousandPoints()
    {
        // Scores on either side of each mark: 9999 and 19999 fall one point short, while 10000 and
        // 20000 reach it. Random keys are stored in lower case with no score prefix, and 2-1-1 is
        // marked complete with 2 instead of 1.
        foreach (var (key, score) in new[] { ("1-1-1", 9999), ("1-2-1", 10000), ("2-1-1", 10000), ("Random-1", 19999), ("Random-2", 20000) })
        {
            PlayerPrefs.SetInt("complete" + key, key == "2-1-1" ? 2 : 1);
            PlayerPrefs.SetInt(key.StartsWith("R") ? key.ToLower() : "score" + key, score);
        }
        string[] medals = Page(8, "scores", "medals");
        // 1-1-1 at 9999 is expected to give complete, 1-2-1 at 10000 best, and 2-1-1 void because
        // its complete value is 2. From entry 12 on, random-1 gives complete and random-2 best.
        Assert.Equal(new[] { "complete", "best", "void" }, medals.Take(3));
        Assert.Equal(new[] { "complete", "best", "void" }, medals.Skip(12));
    }
}

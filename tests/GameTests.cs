/*
 * Drives Play.Main end to end with xUnit: each test feeds comma-separated commands as standard
 * input, captures every printed line (status lines, logged sounds and animations, ad messages) and
 * checks them or inspects the live scene afterward. Static state persists between runs, so Run
 * resets the ads handler and max_level first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameTests {

    // Plays the commands on a fresh install.
    static string[] Run(string commands){
        // Clearing the private singleton field gives each run a new ads handler whose interstitial
        // counter starts at zero.
        typeof(AdsHandler).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerPrefs.SetInt("max_level", 0);
        var output = new StringWriter();
        Console.SetIn(new StringReader(commands.Replace(',', '\n')));
        Console.SetOut(output);
        Play.Main(null);
        // Output ends with a newline, so the last element is empty and [^2] is the final status
        // line.
        return output.ToString().Split('\n');
    }

    /// <summary>
    /// First throws when no scene object has a T.
    /// </summary>
    static T Find<T>() => Application.scene.Select(g => g.GetComponent<T>()).First(c => c != null);

    [Fact]
    public void ChoosingALevel(){
        string[] lines = Run("BackLevel,NextLevel,PlayLevel,NextLevel,NextLevel,NextLevel,NextLevel,BackLevel");
        // Nine status lines, the implicit menu plus eight commands: level 1 can't go lower, 5 no
        // higher, and PlayLevel on locked level 2 stays on the menu.
        Assert.Equal("112234554", string.Concat(lines.Where(l => l.StartsWith("level")).Select(l => l[6])));
        Assert.Equal(7, lines.Count(l => l == "sound pressButton"));
    }

    [Fact]
    public void TapStartsTheRunAndJumps(){
        Assert.StartsWith("bird y=0.00", Run("PlayLevel,wait 5,tap,wait 1,tap,wait 1")[^6]);
        // 4 from the last jump minus one gravity step of 9.81 × 0.02 = 0.196 gives 3.804.
        Assert.Equal(3.804f, Find<Rigidbody2D>().velocity.y, 3);
        Assert.Equal(0.5f, Find<MusicManager>().GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void TiltFollowsTheFlight(){
        string[] lines = Run("PlayLevel,tap,wait 15,wait 50,wait 10,wait 100")[7..^1];
        // Splitting "bird y=… tilt=…" on spaces puts the tilt at index 2.
        Assert.Equal("tilt=5.0 tilt=-53.5 tilt=-66.5 tilt=-90.0", string.Join(" ", lines.Select(l => l.Split(' ')[2])));
    }

    [Theory]
    [InlineData("lightning", "lightning", "hitLightning")]
    [InlineData("ice", "ice", "hitObstacle")]
    [InlineData("fire", "fire", "hitFire")]
    [InlineData("stone", "died", "hitObstacle")]
    public void HittingAnObstacleKills(string tag, string animation, string sound){
        string[] lines = Run($"PlayLevel,tap,wait 5,hit ceiling,hit {tag},tap,hit stone");
        // Only animation and sound logs start with a or s; after the first is skipped, the jump
        // and the single hit remain, so the ceiling hit, the later tap and the second stone add
        // none.
        Assert.Equal(new[]{ "sound jump", "animation " + animation, "sound " + sound }, lines.Where(l => l.StartsWith("a") || l.StartsWith("s")).Skip(1));
        Assert.False(Find<Bird>().treeAnimator.enabled);
        Assert.Equal(Find<ParticleSystem>().transform.position, Find<DieEffect>().transform.position);
    }

    [Fact]
    public void EatingEveryFruitOpensTheNextLevel(){
        string[] lines = Run("PlayLevel,eat apple,eat apple,eat cherry,tap,menu,NextLevel");
        // Level 1 starts with one of each fruit: the second apple finds none left, and the cherry
        // brings the sum to 0.
        Assert.Equal("2,1,1,0 level completed,0 level completed", string.Join(",", lines.Where(l => l.Contains("left=")).Select(l => l.Split("left=")[1])));
        // max_level is now 1, so level 2 shows open.
        Assert.Equal("level 2 open", lines[^2]);
    }

    [Fact]
    public void ObstaclesScrollAway(){
        string[] lines = Run("PlayLevel,tap,wait 110,wait 500");
        // spawnTime 2 at 0.02 s per frame is 100 frames, so 110 frames give one spawn.
        Assert.Contains("obstacles=1", lines[^3]);
        Assert.Contains("obstacles=0", lines[^2]);
    }

    [Fact]
    public void CeilingSitsAboveTheView(){
        Run("PlayLevel");
        Assert.Equal(5.45f, Find<Ceiling>().transform.position.y);
    }

    [Fact]
    public void DeathEffectRemovesItself(){
        Run("PlayLevel,hit stone,wait 8");
        Assert.NotNull(Find<DieEffect>());
        // The second Run starts again from the menu, so this checks a new DieEffect after 12
        // frames.
        Run("PlayLevel,hit stone,wait 12");
        Assert.DoesNotContain("DieEffect", Application.scene.Select(g => g.name));
    }

    [Fact]
    public void AdsShowBannersAndEveryThirdInterstitial(){
        string[] lines = Run("PlayLevel,hit stone,menu,PlayLevel,hit stone,menu,PlayLevel,hit stone");
        Assert.Equal(new[]{ "StartApp banner shown at BOTTOM", "AdMob banner shown at Top" }, lines[2..4]);
        // The third game over shows it; the status line and the trailing empty element follow.
        Assert.Equal("AdMob interstitial shown", lines[^3]);
    }
}

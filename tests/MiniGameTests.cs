using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// The mini-game scenes (tower jump 5, whack-a-mole 6, number shooter 3), opened from the
// house's mini-game list; coins won go to the saved balance.
public class MiniGameTests
{
    static string NewPrefs()
    {
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    }

    static Game Open(string button, string prefs = null)
    {
        return Open(new Game(prefs ?? NewPrefs()), button);
    }

    static Game Open(Game g, string button)
    {
        g.Do("tap MiniGames\npress GameMiniMAnager " + button + "\nwait 0.5");
        return g;
    }

    static int Coins { get { return PlayerPrefs.GetInt("coins"); } }

    static string Click(GameObject go)
    {
        var p = Camera.main.WorldToScreenPoint(go.transform.position);
        return FormattableString.Invariant($"click {p.x} {p.y}");
    }

    // Jumps while the platform sliding in is still 1.6 from the player's side, so it passes under.
    static string JumpOnPlatform(Game g)
    {
        var platform = g.Find("platformPrefab(Clone)").transform;
        for (int i = 0; i < 300 && Math.Abs(platform.position.x) > 2.9f; i++)
            g.Do("wait 0.02");
        return g.Do("click 540 960\nwait 2\nshow");
    }

    [Fact]
    public void TowerJumpLandingScoresAWallEndsTheRunAndCoinsGoHome()
    {
        var g = Open("towerjump");
        int coins = Coins;
        Assert.Contains("Canvas: startMenu", g.Do("show"));
        g.Do("press TowerJumpMain StartGame");
        Assert.Contains("text scoreDisplay: 1", JumpOnPlatform(g));
        Assert.Equal(2.05f, TowerJumpMain.minPlatformSpeed, 3);
        Assert.Equal(2, g.Find("Platforms").transform.childCount);
        // Standing still, the next platform's wall throws the player off; the menu shows 2 s later.
        var body = g.Get<TowerJumpMain>().player;
        for (int i = 0; i < 300 && body.velocity.x == 0; i++)
            g.Do("wait 0.02");
        Assert.False(TowerJumpMain.gameOn);
        Assert.DoesNotContain("gameOverScoreDisplay", g.Do("wait 1.9\nshow"));
        Assert.Contains("text gameOverScoreDisplay: 1", g.Do("wait 0.2\nshow"));
        Assert.Equal(coins + 1, Coins);
        Assert.Contains("text gameOverScoreDisplay: 2", g.Do("press TowerJumpMain WatchVideo\nshow"));
        var home = g.Do("key escape\nwait 0.5\nshow");
        Assert.Contains("scene 1", home);
        Assert.Contains("text coinDisplay: " + (coins + 2), home);
    }

    // Plays from StartGame: every 0.25 s (up to 400 s, 79 rounds of moles) clicks the risen moles hit(name, log)
    // picks, bombs last. A clicked Mole scores, a clicked Carrot costs a life, a Bomb all; a Mole gone down
    // unhit ("missed") costs one, a Carrot or Bomb ("free") none; the game ends with the last life.
    static string PlayMoles(Game g, Func<string, string, bool> hit)
    {
        var main = g.Get<WhackAMoleMain>();
        int Num(UnityEngine.UI.Text t) { return int.Parse(t.text); }
        string log = "";
        g.Do("press WhackAMoleMain StartGame");
        for (int i = 0; i < 1600 && WhackAMoleMain.gameOn; i++)
        {
            var up = main.moles.Where(m => m.isActive && !m.isHit).ToArray();
            int lives = Num(main.lifesDisplay);
            g.Do("wait 0.25");
            var down = up.Where(m => !m.isActive);
            foreach (var m in down)
                log += m.name == "Mole" ? " missed" : " free";
            Assert.Equal(Math.Max(0, lives - down.Count(m => m.name == "Mole")), Num(main.lifesDisplay));
            Assert.Equal(Num(main.lifesDisplay) > 0, WhackAMoleMain.gameOn);
            foreach (var m in main.moles.Where(m => m.isActive && !m.isHit).OrderBy(m => m.name == "Bomb"))
                if (WhackAMoleMain.gameOn && hit(m.name, log))
                {
                    int points = Num(main.pointsDisplay);
                    lives = Num(main.lifesDisplay);
                    g.Do(Click(m.gameObject));
                    log += " " + m.name;
                    Assert.Equal(points + (m.name == "Mole" ? 1 : 0), Num(main.pointsDisplay));
                    Assert.Equal(m.name == "Bomb" ? 0 : lives - (m.name == "Carrot" ? 1 : 0), Num(main.lifesDisplay));
                }
        }
        Assert.False(WhackAMoleMain.gameOn);
        Assert.Contains("text gameOverScoreDisplay: " + main.pointsDisplay.text, g.Do("show"));
        return log;
    }

    [Fact]
    public void WhackAMoleHitsScoreACarrotCostsALifeABombEnds()
    {
        var g = Open("Mole");
        int coins = Coins;
        // Every Mole is clicked, the first Carrot, then a Bomb.
        var log = PlayMoles(g, (n, s) => n == "Mole" || n == "Carrot" && !s.Contains("Carrot") || n == "Bomb" && s.Contains("Carrot") && s.Contains("Mole"));
        Assert.EndsWith("Bomb", log);
        int p = log.Split(' ').Count(w => w == "Mole");
        Assert.Equal(coins + p, Coins);
        Assert.Contains("text gameOverScoreDisplay: " + 2 * p, g.Do("press WhackAMoleMain WatchVideo\nshow"));
        Assert.Contains("text coinDisplay: " + (coins + 2 * p), g.Do("press WhackAMoleMain GoHome\nwait 0.5\nshow"));
    }

    [Fact]
    public void NumberShooterBulletsClearABlockTheRowComesAgainALiveBlockEnds()
    {
        var g = Open("Numbershoter");
        int coins = Coins;
        g.Do("press NumberShooterMain StartGame");
        var row = g.Find("Obstacles").GetComponent<RectTransform>();
        float rowY = row.anchoredPosition.y;
        var lives = g.Find("Lives 3").GetComponent<UnityEngine.UI.Text>();
        int before = int.Parse(lives.text);
        // Holding the middle of the screen keeps the player under block 3 and fires.
        g.Do("hold 540 960 2");
        Assert.True(int.Parse(lives.text) < before);
        g.Do("hold 540 960 6");
        Assert.True(NumberShooterMain.score >= 1);
        Assert.True(row.anchoredPosition.y > rowY + 1000);
        // Without firing, the player climbs into the next row's live block.
        var over = g.Do("wait 20\nshow");
        Assert.False(NumberShooterMain.gameOn);
        Assert.Contains("text gameOverScoreDisplay: " + NumberShooterMain.score, over);
        Assert.Equal(coins + NumberShooterMain.score, Coins);
        Assert.Contains("text coinDisplay: " + Coins, g.Do("press NumberShooterMain GoHome\nwait 0.5\nshow"));
    }

    [Fact]
    public void TowerJumpTapsOnlyJumpInTheBandAndOnceUntilLandingEscapeEndsTheRun()
    {
        var g = Open("towerjump");
        var player = g.Get<TowerJumpMain>().player;
        g.Do("press TowerJumpMain StartGame\nclick 540 100");
        Assert.Equal(0f, player.velocity.y, 3);
        g.Do("click 540 960");
        float vy = player.velocity.y;
        g.Do("click 540 960");
        Assert.True(player.velocity.y < vy);
        Assert.Contains("text gameOverScoreDisplay: 0", g.Do("key escape\nshow"));
        Assert.Contains("scene 1", g.Do("key escape\nwait 0.2\nshow"));
    }

    [Fact]
    public void MusicOffIsKeptForTheNextVisitOfThatGameOnly()
    {
        var prefs = NewPrefs();
        var g = Open("towerjump", prefs);
        Assert.Contains("paligasi", g.Do("show"));
        g.Do("press TowerJumpMain MusicOnOff");
        g = Open("towerjump", prefs);
        Assert.DoesNotContain("paligasi", g.Do("show"));
        Assert.True(g.Get<TowerJumpMain>().asrc.mute);
        // Music turned on again is heard.
        g.Do("press TowerJumpMain MusicOnOff");
        Assert.False(g.Get<TowerJumpMain>().asrc.mute);
        // Back in the house, the third start asks for a rating first.
        g.Do("key escape\nwait 0.5\npress RoomManager RateLater");
        Open(g, "Mole");
        Assert.Contains("paligasi", g.Do("show"));
        g.Do("press WhackAMoleMain MusicOnOff\npress WhackAMoleMain GoHome\nwait 0.5");
        Open(g, "Mole");
        Assert.True(g.Get<WhackAMoleMain>().asrc.mute);
        g.Do("press WhackAMoleMain MusicOnOff");
        Assert.False(g.Get<WhackAMoleMain>().asrc.mute);
    }

    [Fact]
    public void WhackAMoleAnUnhitCarrotIsFreeTheThirdLifeLostEnds()
    {
        // Moles are clicked until a Carrot or Bomb has gone down unhit, then all are let go.
        Assert.Contains("free", PlayMoles(Open("Mole"), (n, s) => n == "Mole" && !s.Contains("free")));
    }

    [Fact]
    public void NumberShooterTouchesOutsideTheBandNeitherMoveNorFire()
    {
        var g = Open("Numbershoter");
        var player = g.Find("Player").transform;
        Assert.DoesNotContain("Bullet", g.Do("press NumberShooterMain StartGame\nhold 900 100 1\nshow"));
        Assert.Equal(0f, player.position.x, 3);
        Assert.Contains("Bullet", g.Do("hold 900 960 0.4\nshow"));
        Assert.Equal(360f, player.position.x, 1);
    }
}

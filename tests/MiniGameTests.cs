using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// Issue 8: the mini-game scenes (tower jump 5, whack-a-mole 6, number shooter 3), opened from the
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

    [Fact]
    public void WhackAMoleHitsScoreCarrotsAndMissesCostLivesABombEnds()
    {
        var g = Open("Mole");
        int coins = Coins;
        var moles = g.Get<WhackAMoleMain>().moles;
        g.Do("press WhackAMoleMain StartGame\nwait 1.1");
        // Moles rise 1 s after the start; the ones not clicked are carrots, free to miss.
        var up = moles.Where(m => m.isActive).ToArray();
        Assert.NotEmpty(up);
        foreach (var m in up)
            m.name = "Carrot";
        up[0].name = "Mole";
        Assert.Contains("text pointsDisplay: 1", g.Do(Click(up[0].gameObject) + "\nshow"));
        var down = moles.Where(m => !m.isActive).ToArray();
        down[0].ActivateMole(0.1f, 5);
        down[0].name = "Mole";
        Assert.Contains("text lifesDisplay: 2", g.Do("wait 0.7\nshow"));
        down[1].ActivateMole(2, 5);
        down[1].name = "Carrot";
        Assert.Contains("text lifesDisplay: 1", g.Do(Click(down[1].gameObject) + "\nshow"));
        down[2].ActivateMole(2, 5);
        down[2].name = "Bomb";
        var over = g.Do(Click(down[2].gameObject) + "\nshow");
        Assert.Contains("text lifesDisplay: 0", over);
        Assert.Contains("text gameOverScoreDisplay: 1", over);
        Assert.False(WhackAMoleMain.gameOn);
        Assert.Equal(coins + 1, Coins);
        Assert.Contains("text gameOverScoreDisplay: 2", g.Do("press WhackAMoleMain WatchVideo\nshow"));
        Assert.Contains("text coinDisplay: " + (coins + 2), g.Do("press WhackAMoleMain GoHome\nwait 0.5\nshow"));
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
        // Back in the house, the third start asks for a rating first.
        g.Do("key escape\nwait 0.5\npress RoomManager RateLater");
        Open(g, "Mole");
        Assert.Contains("paligasi", g.Do("show"));
    }

    [Fact]
    public void WhackAMoleAnUnhitCarrotIsFreeTheThirdLifeLostEnds()
    {
        var g = Open("Mole");
        var moles = g.Get<WhackAMoleMain>().moles;
        g.Do("press WhackAMoleMain StartGame");
        for (int i = 0; i < 4; i++)
        {
            moles[i].ActivateMole(0.1f, 5);
            moles[i].name = i == 0 ? "Carrot" : "Mole";
        }
        var over = g.Do("wait 0.7\nshow");
        Assert.Contains("text lifesDisplay: 0", over);
        Assert.Contains("text gameOverScoreDisplay: 0", over);
        Assert.False(WhackAMoleMain.gameOn);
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

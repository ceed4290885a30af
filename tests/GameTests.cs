// 게임의 기능마다 짧은 테스트 하나: example 프로그램의 씬과 프레임으로 실행
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
    //시작 버튼, 블록 수 입력, Return
    static GameManager Play(string count)
    {
        // A fixed 0.1-second frame keeps timer values predictable, and Load rebuilds the title
        // scene from scratch for each test.
        Time.deltaTime = 0.1f;
        Program.Load();
        // The click gets its own frame so the game scene's scripts have run Start before the count
        // is typed.
        Program.Frame("StartButton");
        Program.Frame(count, "Return");
        return Object.FindObjectOfType<GameManager>();
    }

    //가장 아래 블록의 키 (offset 1이면 틀린 키)
    static string Key(int offset = 0)
    {
        // For a blue bottom block, index 2 gives "J"; offset 1 gives "K", and a yellow block wraps
        // (3 + 1) % 4 to "D".
        return "DFJK"[(System.Array.IndexOf(Program.colors, Program.Blocks()[0].material.color) + offset) % 4].ToString();
    }

    /// <summary>
    /// Find skips inactive objects, so reading a text on a hidden menu throws.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void ButtonsLoadTheirScenes()
    {
        var first = Play("30");
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        // One frame of 50 seconds reaches the time limit, so the fail menu and its ReStart button
        // become findable.
        Time.deltaTime = 50f;
        Program.Frame();
        Program.Frame("ReStart");
        var second = Object.FindObjectOfType<GameManager>();
        Assert.NotSame(first, second);
        Assert.Null(GameObject.Find("failMenu"));
        Program.Frame("30", "Return");
        Program.Frame();
        Program.Frame("MainMenu");
        Assert.Equal("TitleScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("StartButton"));
    }

    [Fact]
    public void BlockCountMustBeFrom20To100()
    {
        var game = Play("30");
        Program.Frame();
        Assert.True(game.start);
        Assert.Equal("남은 블록 : 30", Text("RemainBlock"));
        foreach (var count in new[] { "10", "150" })
        {
            // 10 and 150 lie outside 20 to 100, so the game does not start and the typed count
            // stays in the field.
            game = Play(count);
            Assert.False(game.start);
            Assert.Equal(count, Text("InputField"));
        }
    }

    [Fact]
    public void MatchingKeyClearsBottomBlock()
    {
        var game = Play("30");
        var particleColors = new Color[] { new Color32(242, 142, 142, 255), new Color32(140, 245, 135, 255), new Color32(83, 159, 255, 255), new Color32(255, 245, 84, 255) };
        for (int i = 0; i < 4; i++)
        {
            var bottom = Program.Blocks()[0];
            // Forcing the bottom block's color makes the i-th letter of "DFJK" the matching key.
            bottom.material.color = Program.colors[i];
            Program.Frame("DFJK"[i].ToString());
            Assert.Equal("남은 블록 : " + (29 - i), Text("RemainBlock"));
            Assert.Equal(i + 1, game.comboCount);
            Assert.Equal(6, Program.Blocks().Length);
            Assert.DoesNotContain(bottom, Program.Blocks());
            // The prefabs are outside the scene, and each clear adds two particle systems, so
            // index 2 * i is the first one from the i-th clear.
            Assert.Equal(particleColors[i], Object.FindObjectsOfType<ParticleSystem>()[2 * i].startColor);
        }
    }

    [Fact]
    public void WrongKeyLocksKeysForThreeSeconds()
    {
        var game = Play("30");
        Program.Frame(Key());
        // A wrong key after one hit shows a three-second lockout and resets the combo.
        Program.Frame(Key(1));
        Assert.Equal("3", Text("Miss"));
        Assert.Equal(0, game.comboCount);
        Time.deltaTime = 1f;
        // At one second per frame, presses during the lockout are ignored, so 29 blocks remain
        // with one second left.
        Program.Frame(Key());
        Program.Frame(Key());
        Assert.Equal("1", Text("Miss"));
        Assert.Equal(29, game.remainBlockCount);
        Program.Frame();
        // After the third second the lockout ends, the press counts and the Miss text empties.
        Program.Frame(Key());
        Assert.Equal(28, game.remainBlockCount);
        Assert.Equal("", Text("Miss"));
    }

    [Fact]
    public void ComboShowsFromTwoAndChangesColour()
    {
        var game = Play("100");
        var comboColors = new System.Collections.Generic.Dictionary<int, Color>
        {
            [10] = new Color32(20, 0, 255, 255), [20] = new Color32(155, 0, 255, 255), [40] = new Color32(255, 0, 20, 255), [50] = new Color32(165, 0, 255, 255),
        };
        for (int combo = 1; combo <= 50; combo++)
        {
            Program.Frame(Key());
            Assert.Equal(combo >= 2 ? combo.ToString() : "", Text("Combo"));
            if (comboColors.ContainsKey(combo))
            {
                Assert.Equal(comboColors[combo], GameObject.Find("Combo").GetComponent<Text>().color);
            }
        }
        // A wrong key resets the combo while maxCombo keeps the best run.
        Program.Frame(Key(1));
        Assert.Equal(0, game.comboCount);
        Assert.Equal(50, game.maxCombo);
    }

    [Fact]
    public void ClearingLastBlockShowsClearMenu()
    {
        var game = Play("20");
        for (int i = 0; i < 20; i++)
        {
            // This is twenty frames of 0.1 seconds each; the clear menu reports them as 2 seconds
            // and the best combo as 20.
            Program.Frame(Key());
        }
        Assert.False(game.start);
        Assert.Equal("최대 콤보 : 20", Text("MaxCombo"));
        Assert.Equal("걸린 시간 : 2초", Text("TakeTime"));
    }

    [Fact]
    public void FiftySecondsShowsFailMenu()
    {
        var game = Play("30");
        Time.deltaTime = 49.9f;
        Program.Frame();
        // At 49.9 seconds the fail menu is still hidden; one more 0.1-second frame brings it up.
        Assert.Null(GameObject.Find("failMenu"));
        Time.deltaTime = 0.1f;
        Program.Frame();
        Assert.NotNull(GameObject.Find("failMenu"));
        Program.Frame(Key());
        Assert.Equal(30, game.remainBlockCount);
    }

    [Fact]
    public void KeyIconLightsWhileHeld()
    {
        Play("30");
        foreach (var key in "DFJK")
        {
            var icon = GameObject.Find("Key_" + key).GetComponent<ChangekeySprite>();
            Program.Frame(key.ToString());
            // A held key shows nextSprite; the next frame with no words releases it and restores
            // currentSprite.
            Assert.Same(icon.nextSprite, icon.GetComponent<SpriteRenderer>().sprite);
            Program.Frame();
            Assert.Same(icon.currentSprite, icon.GetComponent<SpriteRenderer>().sprite);
        }
    }
}

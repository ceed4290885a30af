// Unity 대신 게임을 돌리는 콘솔 프로그램: 두 씬을 코드로 만들고, 표준 입력 한 줄마다 한 프레임(Start, Update)을 돌린 뒤 화면에 보이는 것을 한 줄로 출력
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Screen maps a block's color back to a name by its index in this array, and the tests pair
    /// index i with the i-th letter of "DFJK".
    /// </summary>
    public static readonly Color[] colors = { new Color(1f, 0f, 0f), new Color(0f, 1f, 0f), new Color(0f, 0f, 1f), new Color(1f, 1f, 0f) };
    static readonly string[] colorNames = { "red", "green", "blue", "yellow" };
    /// <summary>
    /// HashSet.Add returns true only the first time, so filtering with it gives each behaviour one
    /// Start ever; a later scene load makes new instances, which still get Start.
    /// </summary>
    static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

    public static void Main()
    {
        Load();
        Console.WriteLine(Screen());
        // The clock starts after the first screen is printed, so the first deltaTime is how long
        // the first line took to arrive.
        var clock = Stopwatch.StartNew();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Time.deltaTime = (float)clock.Elapsed.TotalSeconds; //이전 프레임부터 지난 실제 시간
            clock.Restart();
            Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Console.WriteLine(Screen());
        }
    }

    //두 씬을 등록하고 TitleScene을 로드
    public static void Load()
    {
        //프리팹은 씬 오브젝트가 아님: 씬을 로드하기 전에 만들면 로드할 때 씬에서 빠짐
        var block = new GameObject("Block");
        // This is a plain Renderer, not a SpriteRenderer, so Blocks() counts this prefab's clones
        // but not the key icons.
        block.AddComponent<Renderer>();
        var keyParticle = new GameObject("KeyParticle").AddComponent<ParticleSystem>();
        var blockParticle = new GameObject("BlockParticle").AddComponent<ParticleSystem>();

        // LoadScene clears the scene and reruns these builders, so each load makes fresh objects
        // while the prefabs from Load stay shared.
        SceneManager.scenes["TitleScene"] = () =>
        {
            new GameObject("ChangeScene").AddComponent<ChangeScene>();
            AddButton("StartButton", null);
        };
        SceneManager.scenes["GameScene"] = () =>
        {
            var gameManager = new GameObject("GameManager").AddComponent<GameManager>();
            gameManager.block = block;
            gameManager.keyParticle = keyParticle;
            gameManager.blockParticle = blockParticle;
            foreach (var name in new[] { "RemainBlock", "Time", "Miss", "Combo" })
            {
                new GameObject(name).AddComponent<Text>();
            }
            // The menus start inactive, so Find misses their buttons and Screen hides their texts
            // until a menu is activated.
            gameManager.clearMenu = AddMenu("clearMenu", "MaxCombo", "TakeTime");
            gameManager.failMenu = AddMenu("failMenu");
            var inputText = new GameObject("InputField").AddComponent<InputText>();
            inputText.text = inputText.gameObject.AddComponent<Text>();
            foreach (var key in "DFJK")
            {
                var icon = new GameObject("Key_" + key);
                icon.AddComponent<SpriteRenderer>();
                var changekeySprite = icon.AddComponent<ChangekeySprite>();
                changekeySprite.currentSprite = new Sprite { name = key.ToString() };
                // Screen prints these sprite names for each key: the letter, or the letter in
                // brackets.
                changekeySprite.nextSprite = new Sprite { name = "[" + key + "]" };
            }
            // Frame sends every button click to the first active ChangeScene, so each scene needs
            // one.
            new GameObject("ChangeScene").AddComponent<ChangeScene>();
        };
        SceneManager.LoadScene("TitleScene");
    }

    //비활성화된 메뉴: 텍스트들과 ReStart, MainMenu 버튼
    static GameObject AddMenu(string name, params string[] texts)
    {
        var menu = new GameObject(name);
        foreach (var text in texts)
        {
            new GameObject(text) { transform = { parent = menu.transform } }.AddComponent<Text>();
        }
        AddButton("ReStart", menu.transform);
        AddButton("MainMenu", menu.transform);
        menu.SetActive(false);
        return menu;
    }

    //버튼과 그 이름을 보여주는 텍스트
    static void AddButton(string name, Transform parent)
    {
        var button = new GameObject(name) { transform = { parent = parent } };
        button.AddComponent<Button>();
        button.AddComponent<Text>().text = name;
    }

    //한 프레임: 키 이름은 이번 프레임에 눌리고 다음 프레임에 떼어짐, 활성화된 버튼 이름은 클릭, 다른 단어는 입력 필드에 입력
    public static void Frame(params string[] words)
    {
        Input.up = Input.down;
        Input.down = new HashSet<KeyCode>();
        foreach (var word in words)
        {
            // IsDefined checks the exact enum name, so "D" is a key, while "d" or a number such as
            // "30" falls through.
            if (Enum.IsDefined(typeof(KeyCode), word))
            {
                Input.down.Add(Enum.Parse<KeyCode>(word));
            }
            else if (GameObject.Find(word)?.GetComponent<Button>() is Button button)
            {
                // A click acts at once, so the line's later words already see any scene the click
                // loads.
                Object.FindObjectOfType<ChangeScene>().OnButton(button);
            }
            else
            {
                // Any other word replaces the input field's text, and the last such word wins;
                // with no InputText, as on the title screen, the word is dropped.
                Object.FindObjectOfType<InputText>()?.text.text = word;
            }
        }
        Input.up.ExceptWith(Input.down); //다시 누른 키는 떼어지지 않음
        // Start reaches every behaviour not seen before, including those made by this frame's
        // clicks, before any Update runs; objects created during Start wait for the next frame.
        foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(started.Add))
        {
            Call(behaviour, "Start");
        }
        foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
        {
            Call(behaviour, "Update");
        }
    }

    //스크립트의 예외는 Unity 콘솔처럼 출력하고 프레임은 계속
    static void Call(MonoBehaviour behaviour, string method)
    {
        try
        {
            // A script without the method gets null from GetMethod and is skipped.
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
    }

    //블록 기둥, 아래부터
    public static Renderer[] Blocks()
    {
        // SpriteRenderer derives from Renderer, so the type check drops key icons; sorting by y
        // puts the bottom block first.
        return Object.FindObjectsOfType<Renderer>().Where(r => !(r is SpriteRenderer)).OrderBy(r => r.transform.position.y).ToArray();
    }

    static string Screen()
    {
        var texts = Object.FindObjectsOfType<Text>().Where(t => t.text != "").Select(t => t.name + "=" + t.text);
        var blocks = Blocks().Select(r => colorNames[Array.IndexOf(colors, r.material.color)]);
        var keys = Object.FindObjectsOfType<ChangekeySprite>().Select(k => k.GetComponent<SpriteRenderer>().sprite.name);
        // With no texts filled and no blocks, the title screen prints as "TitleScene |
        // StartButton=StartButton | blocks:  | keys: ".
        return string.Join(" | ", new[] { SceneManager.GetActiveScene().name }.Concat(texts)
            .Append("blocks: " + string.Join(" ", blocks)).Append("keys: " + string.Join(" ", keys)));
    }
}

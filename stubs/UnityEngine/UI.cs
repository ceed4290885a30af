// Unity 엔진 API의 대역(stand-in): UI와 씬 관리
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
    }

    public class Button : Component { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(); //호스트가 씬 이름마다 만드는 법을 등록
        static Scene activeScene;

        public static Scene GetActiveScene() => activeScene;

        //씬을 비우고 이름의 씬을 새로 만듦
        public static void LoadScene(string name)
        {
            // Loads at once, unlike Unity, which switches scenes on the next frame.
            GameObject.scene.Clear();
            activeScene = new Scene { name = name };
            scenes[name]();
        }
    }
}

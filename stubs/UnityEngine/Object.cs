// Unity 엔진 API의 대역(stand-in): Unity는 여기서 실행할 수 없어서, 스크립트가 부르는 멤버만 실제로 동작하게 만든 것
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        //원본을 복제해서 씬의 position에 둠 (컴포넌트를 주면 복제본의 같은 컴포넌트를 돌려줌)
        public static T Instantiate<T>(T original, Vector2 position, Quaternion rotation) where T : Object
        {
            // Unity copies the whole child hierarchy and applies the rotation; this stub copies
            // only the source object's own components and ignores rotation.
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var clone = new GameObject(source.name + "(Clone)") { active = source.active };
            clone.components.AddRange(source.components.Skip(1).Select(c => c.Clone(clone))); //Transform은 새로 만든 것을 씀
            clone.transform.position = position;
            return original is GameObject ? (T)(Object)clone : (T)(Object)clone.components[source.components.IndexOf((Component)(Object)original)];
        }

        /// <summary>
        /// Unity destroys a GameObject or a component after the current Update loop; this stub
        /// removes only a GameObject, at once, and does nothing for a component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject.scene.Remove(obj as GameObject);
        }

        //씬에서 활성화된 오브젝트의 T 컴포넌트들
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>(); //지금 로드된 씬의 오브젝트
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        //자신과 부모가 모두 활성화된 오브젝트만 찾음
        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone(GameObject owner)
        {
            var clone = (Component)MemberwiseClone();
            clone.gameObject = owner;
            return clone;
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector2 position;
        public Transform parent;
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        //복제본은 자기 Material을 가짐 (한 블록의 색을 바꿔도 다른 블록은 그대로)
        internal override Component Clone(GameObject owner)
        {
            var clone = (Renderer)base.Clone(owner);
            clone.material = new Material { color = material.color };
            return clone;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object { }

    public class ParticleSystem : Component
    {
        public Color startColor;
    }
}

// Unity 엔진 API의 대역(stand-in): 색, 위치, 입력, 시간, 난수
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// The comparison here is exact, while Unity's Color == also accepts nearly equal colors.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object other) => other is Color color && this == color;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// This is a default zero value here, unlike Unity's identity rotation (0,0,0,1).
        /// </summary>
        public static readonly Quaternion identity;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max); //min ~ max-1
    }

    public enum KeyCode { Return, D, F, J, K }

    public static class Input
    {
        //호스트가 이번 프레임에 눌리거나 떼어진 키를 넣음
        public static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime; //호스트가 프레임마다 설정
    }

    public static class Mathf
    {
        public static float Ceil(float f) => (float)System.Math.Ceiling(f);
    }
}

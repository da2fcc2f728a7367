// Stands in for the Unity engine: colours, maths, frame time and the log.
using System;

namespace UnityEngine {

    public struct Color {

        public float	r;
        public float	g;
        public float	b;
        public float	a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green { get { return new Color(0f, 1f, 0f); } }
        /// <summary>
        /// Yellow here is (1, 1, 0); Unity's Color.yellow is (1, 0.92, 0.016, 1).
        /// </summary>
        public static Color yellow { get { return new Color(1f, 1f, 0f); } }
        public static Color red { get { return new Color(1f, 0f, 0f); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }

        public override string ToString()
        {
            return string.Format("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
        }
    }

    public static class Mathf {

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Time {

        public static float deltaTime { get; internal set; }
    }

    public static class Debug {

        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

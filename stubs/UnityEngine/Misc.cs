// Stand-in for Unity's QualitySettings, Screen, Gizmos, GUI and GUIStyle: kept values; GUI.Label collects its text for the console host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class QualitySettings
    {
        static int level = 2;


        public static void SetQualityLevel(int index) { level = index; }

    }

    /// <summary>A portrait phone screen.</summary>
    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    /// <summary>Editor drawing: nothing is drawn.</summary>
    public static class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) { }

        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>Texts drawn by Label since the host last cleared the list (once per OnGUI pass).</summary>
        public static List<string> labels = new List<string>();


        public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
    }
}

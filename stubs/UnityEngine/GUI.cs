// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): the immediate GUI and the UI image. Nothing is drawn: the engine records each texture and label of the frame.
namespace UnityEngine
{
	public static class GUI
	{
		public static Matrix4x4 matrix;

		public static bool Button(Rect position, string text, GUIStyle style) => false;
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) => Engine.draws.Add(image.name);
		public static void Label(Rect position, string text, GUIStyle style) => Engine.draws.Add(text);
	}

	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
	}

	public class Texture : Object
	{
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}
}

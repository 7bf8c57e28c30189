// Stand-in for the Unity 4.6 engine (not Unity's code): immediate-mode GUI. Nothing is rendered;
// each call is kept in Engine.drawn for the host, and buttons answer the mouse in GUI coordinates
// (y from the top).
namespace UnityEngine
{
	public enum FontStyle { Normal, Bold }

	public enum EventType { Repaint }

	/// <summary>The GUI event OnGUI runs for: the host runs one pass a frame, a repaint.</summary>
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle(), label = new GUIStyle();

		/// <summary>A skin whose button shows the texture in every state.</summary>
		public GUISkin(Texture2D buttonBackground)
		{
			button.normal.background = button.active.background = buttonBackground;
			name = buttonBackground.name;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static int depth;
		public static bool enabled = true;

		static Vector2 mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

		static void Draw(string kind, Rect rect, string text, Texture2D texture)
		{
			Engine.drawn.Add(new Drawn { kind = kind, rect = rect, text = text, texture = texture == null ? null : texture.name, enabled = enabled });
		}

		static Texture2D ButtonArt { get { return skin == null ? null : skin.button.normal.background; } }

		public static void Label(Rect position, string text) { Draw("label", position, text, null); }

		/// <summary>True on the frame that the left button goes up inside the rect.</summary>
		public static bool Button(Rect position, string text)
		{
			Draw("button", position, text, ButtonArt);
			return enabled && Input.GetMouseButtonUp(0) && position.Contains(mouse);
		}

		/// <summary>True while the left button is held inside the rect.</summary>
		public static bool RepeatButton(Rect position, string text)
		{
			Draw("repeatbutton", position, text, ButtonArt);
			return enabled && Input.GetMouseButton(0) && position.Contains(mouse);
		}

		public static void DrawTexture(Rect position, Texture2D image) { Draw("texture", position, null, image); }

		public static void DrawTextureWithTexCoords(Rect position, Texture2D image, Rect texCoords) { Draw("texture", position, null, image); }
	}
}

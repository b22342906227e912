// Stand-in for Unity's renderer and touch input: a text view of the UI on screen, and taps by object path.
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class ScreenView
	{
		// One line for each active object that shows or holds UI, indented by depth, in hierarchy order:
		// Text as "text", Button as [name] (disabled), Toggle as [x]/[ ] name, InputField as name: "text".
		public static string Dump()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject root in EngineLoop.rootObjects)
			{
				DumpObject(root, 0, sb);
			}
			return sb.ToString();
		}

		// Path of names, "MenuPanel/m_BtnPlay": the first may be any active object, each next one an
		// active child of the one before; a "(Clone)" suffix on a name is ignored.
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			foreach (GameObject root in EngineLoop.rootObjects)
			{
				GameObject found = FindFirst(root, names);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		// Presses, releases and clicks the object as a finger does: each event goes to the nearest
		// handler from the object up (Button.onClick if interactable, Toggle flips isOn, other handlers).
		public static bool Tap(string path)
		{
			GameObject go = Find(path);
			if (go == null)
			{
				return false;
			}
			PointerEventData eventData = new PointerEventData(EventSystem.current);
			ExecuteUp(go, eventData, ExecuteEvents.pointerDownHandler);
			ExecuteUp(go, eventData, ExecuteEvents.pointerUpHandler);
			ExecuteUp(go, eventData, ExecuteEvents.pointerClickHandler);
			return true;
		}

		// Sets an InputField's text as typing does (onValueChanged, then onEndEdit); false when there is
		// no such field or it takes no input.
		public static bool Type(string path, string text)
		{
			GameObject go = Find(path);
			InputField field = go != null ? go.GetComponent<InputField>() : null;
			return field != null && field.Type(text);
		}

		private static bool DumpObject(GameObject go, int depth, StringBuilder sb)
		{
			if (!go.activeInHierarchy)
			{
				return false;
			}
			int lineAt = sb.Length;
			string line = Describe(go);
			bool shown = false;
			Transform tr = go.transform;
			for (int i = 0; i < tr.childCount; i++)
			{
				shown |= DumpObject(tr.GetChild(i).gameObject, depth + 1, sb);
			}
			if (line == null && !shown)
			{
				return false;
			}
			sb.Insert(lineAt, new string(' ', depth * 2) + (line ?? go.name) + "\n");
			return true;
		}

		// The object's line, or null when it carries no UI component that is enabled.
		private static string Describe(GameObject go)
		{
			string line = null;
			Toggle toggle = Enabled(go.GetComponent<Toggle>());
			Button button = Enabled(go.GetComponent<Button>());
			InputField input = Enabled(go.GetComponent<InputField>());
			Text text = Enabled(go.GetComponent<Text>());
			Image image = Enabled(go.GetComponent<Image>());
			if (toggle != null)
			{
				line = (toggle.isOn ? "[x] " : "[ ] ") + go.name + (toggle.interactable ? "" : " (disabled)");
			}
			else if (button != null)
			{
				line = "[" + go.name + "]" + (button.interactable ? "" : " (disabled)");
			}
			else if (input != null)
			{
				line = go.name + ": " + Quote(input.text) + (input.interactable ? "" : " (disabled)");
			}
			if (text != null)
			{
				line = (line ?? go.name) + " " + Quote(text.text);
			}
			if (line == null && image != null)
			{
				line = go.name + (image.sprite != null ? " <" + image.sprite.name + ">" : "");
			}
			return line;
		}

		private static T Enabled<T>(T component) where T : Behaviour
		{
			return component != null && component.enabled ? component : null;
		}

		private static string Quote(string s)
		{
			return "\"" + s.Replace("\n", "\\n") + "\"";
		}

		private static GameObject FindFirst(GameObject go, string[] names)
		{
			if (!go.activeInHierarchy)
			{
				return null;
			}
			GameObject found = Match(go, names, 0);
			Transform tr = go.transform;
			for (int i = 0; found == null && i < tr.childCount; i++)
			{
				found = FindFirst(tr.GetChild(i).gameObject, names);
			}
			return found;
		}

		// go matches names[index] and its children match the rest of the path.
		private static GameObject Match(GameObject go, string[] names, int index)
		{
			if (!go.activeInHierarchy || BaseName(go.name) != BaseName(names[index]))
			{
				return null;
			}
			if (index == names.Length - 1)
			{
				return go;
			}
			// "name#N" is the N-th active child of that name (1 = the first), for rows of a list.
			string[] next = names[index + 1].Split('#');
			int nth = next.Length > 1 ? int.Parse(next[1]) : 0;
			Transform tr = go.transform;
			for (int i = 0; i < tr.childCount; i++)
			{
				GameObject child = tr.GetChild(i).gameObject;
				if (nth > 0 && child.activeInHierarchy && BaseName(child.name) == BaseName(next[0]) && --nth > 0)
				{
					continue;
				}
				GameObject found = Match(child, names, index + 1);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		private static string BaseName(string name)
		{
			name = name.Split('#')[0];
			return name.EndsWith("(Clone)") ? name.Substring(0, name.Length - "(Clone)".Length) : name;
		}

		private static void ExecuteUp<T>(GameObject go, BaseEventData eventData, ExecuteEvents.EventFunction<T> functor) where T : IEventSystemHandler
		{
			for (Transform tr = go.transform; tr != null; tr = tr.parent)
			{
				if (ExecuteEvents.Execute(tr.gameObject, eventData, functor))
				{
					return;
				}
			}
		}
	}
}

// Stands in for Unity's Resources: assets from <EngineLoop.dataFolder>/Resources. A "<path>.json" file naming a
// "class" is a ScriptableObject with those field values; other files are TextAssets; art with no file is a blank
// object; a prefab with no file is a blank placeholder prefab carrying the MonoBehaviour named like it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class Resources
	{
		private const int PlaceholderDepth = 4;
		private const int PlaceholderArrayLength = 3;
		private static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		private static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		private static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions
		{
			IncludeFields = true,
			NumberHandling = JsonNumberHandling.AllowReadingFromString,
			Converters = { new JsonStringEnumConverter() },
		};

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			var type = systemTypeInstance ?? typeof(Object);
			path = (path ?? "").Replace('\\', '/').Trim('/');
			string file = FindFile(path);
			var json = file != null && file.EndsWith(".json", StringComparison.OrdinalIgnoreCase)
				? JsonSerializer.Deserialize<JsonElement>(File.ReadAllText(file)) : default(JsonElement);
			// a .json file with "components" is the view of a placeholder prefab
			bool view = json.ValueKind == JsonValueKind.Object && json.TryGetProperty("components", out _);
			if (file != null && !view)
			{
				bool asText = type == typeof(TextAsset);
				string key = "file:" + path + (asText ? ":text" : "") + ":" + type.FullName;
				if (!s_Cache.TryGetValue(key, out var asset) || !asset)
				{
					asset = LoadFile(file, json, type, asText);
					s_Cache[key] = asset;
				}
				return type.IsInstanceOfType(asset) ? asset : null;
			}
			return Placeholder(path, type, view ? json : default(JsonElement));
		}

		internal static void ClearCache() { s_Cache.Clear(); }

		private static string FindFile(string path)
		{
			string full = Path.Combine(EngineLoop.dataFolder, "Resources", path);
			string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
			if (name.Length == 0 || !Directory.Exists(dir)) return null;
			string json = full + ".json";
			if (File.Exists(json)) return json;
			var files = Directory.GetFiles(dir);
			Array.Sort(files, StringComparer.Ordinal);
			foreach (var f in files)
				if (Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta")) return f;
			return null;
		}

		private static Object LoadFile(string file, JsonElement json, Type type, bool asText)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			if (!asText && json.ValueKind != JsonValueKind.Undefined)
			{
				var so = LoadScriptableObject(file, json, type);
				if (so != null)
				{
					so.name = name;
					return so;
				}
			}
			return new TextAsset(File.ReadAllBytes(file)) { name = name };
		}

		// { "class": "CreditHttpConfig", "m_BaseUrl": "...", ... }: every other key sets the field of that name.
		private static ScriptableObject LoadScriptableObject(string file, JsonElement root, Type requested)
		{
			if (root.ValueKind != JsonValueKind.Object) return null;
			Type cls = null;
			if (root.TryGetProperty("class", out var ce) && ce.ValueKind == JsonValueKind.String)
			{
				cls = FindType(ce.GetString(), typeof(ScriptableObject));
				if (cls == null) Debug.LogError("Resources.Load: no ScriptableObject class '" + ce.GetString() + "' for " + file);
			}
			else if (typeof(ScriptableObject).IsAssignableFrom(requested) && !requested.IsAbstract)
			{
				cls = requested;
			}
			if (cls == null) return null;
			var so = ScriptableObject.CreateInstance(cls);
			foreach (var p in root.EnumerateObject())
			{
				if (p.Name == "class") continue;
				var f = FindField(cls, p.Name);
				if (f == null)
				{
					Debug.LogWarning("Resources.Load: " + cls.Name + " has no field '" + p.Name + "' (" + file + ")");
					continue;
				}
				f.SetValue(so, JsonSerializer.Deserialize(p.Value.GetRawText(), f.FieldType, s_Json));
			}
			return so;
		}

		private static FieldInfo FindField(Type type, string name)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				var f = t.GetField(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null) return f;
			}
			return null;
		}

		// A class by simple or full name in the loaded assemblies, derived from baseType and not abstract.
		internal static Type FindType(string name, Type baseType)
		{
			string key = baseType.FullName + ":" + name;
			lock (s_Types)
			{
				if (s_Types.TryGetValue(key, out var cached)) return cached;
				Type found = null;
				// the game's own classes first, the stand-ins' last
				var assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
				assemblies.Sort((a, b) => (a == typeof(Object).Assembly ? 1 : 0) - (b == typeof(Object).Assembly ? 1 : 0));
				foreach (var asm in assemblies)
				{
					if (asm.IsDynamic) continue;
					string an = asm.GetName().Name;
					if (an.StartsWith("System") || an.StartsWith("Microsoft") || an == "netstandard" || an == "mscorlib") continue;
					Type[] types;
					try { types = asm.GetTypes(); }
					catch (ReflectionTypeLoadException e) { types = e.Types; }
					foreach (var t in types)
					{
						if (t == null || t.IsAbstract || t.IsGenericTypeDefinition || !baseType.IsAssignableFrom(t)) continue;
						if (t.Name == name || t.FullName == name)
						{
							found = t;
							break;
						}
					}
					if (found != null) break;
				}
				return s_Types[key] = found;
			}
		}

		// ---- placeholders for assets with no file ----
		private static Object Placeholder(string path, Type type, JsonElement view)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			bool component = typeof(Component).IsAssignableFrom(type);
			if (type == typeof(Object) || type == typeof(GameObject) || component)
			{
				string key = "prefab:" + path + (component ? ":" + type.FullName : "");
				if (!s_Cache.TryGetValue(key, out var prefab) || !prefab)
				{
					prefab = BuildPrefab(name, component && !type.IsAbstract ? type : null);
					if (view.ValueKind != JsonValueKind.Undefined) AddViewComponents((GameObject)prefab, view);
					s_Cache[key] = prefab;
				}
				var go = (GameObject)prefab;
				return component ? go.GetComponent(type) : go;
			}
			if (type.IsAbstract) return null;
			string akey = "asset:" + path + ":" + type.FullName;
			if (!s_Cache.TryGetValue(akey, out var asset) || !asset)
			{
				asset = (Object)Serialization.CreateInstance(type);
				asset.name = name;
				s_Cache[akey] = asset;
			}
			return asset;
		}

		// A prefab asset (not in the scene): the MonoBehaviour of that name with its serialized
		// Component/GameObject fields filled with blank children named after the fields.
		private static GameObject BuildPrefab(string name, Type cls)
		{
			EngineLoop.s_AssetMode++;
			try
			{
				var go = new GameObject(name, typeof(RectTransform));
				cls = cls ?? FindType(name, typeof(MonoBehaviour));
				if (cls != null && !typeof(Transform).IsAssignableFrom(cls))
				{
					var c = go.AddComponent(cls);
					if (c != null) Fill(c, 1, new HashSet<Type> { cls });
				}
				return go;
			}
			finally
			{
				EngineLoop.s_AssetMode--;
			}
		}

		// { "components": { "m_Prefab": ["Text", "Image", "FloatMessageItem"] } }: components added to the
		// placeholder's children (by path, made when missing), their fields filled in turn. Then
		// "fields": { "m_Group/m_Item1": { "m_IsOn": true, "m_Group": "m_Group" } } sets fields of the components
		// on those children: a number for an array or list of placeholders is their count, a string for a
		// Component or GameObject field is the path of that object, anything else the value.
		private static void AddViewComponents(GameObject prefab, JsonElement view)
		{
			EngineLoop.s_AssetMode++;
			try
			{
				foreach (var p in view.GetProperty("components").EnumerateObject())
				{
					var t = ViewChild(prefab, p.Name);
					foreach (var tn in p.Value.EnumerateArray())
					{
						var ct = FindType(tn.GetString(), typeof(Component));
						var c = ct != null ? t.gameObject.AddComponent(ct) : null;
						if (c != null) Fill(c, 2, new HashSet<Type> { ct });
					}
				}
				if (!view.TryGetProperty("fields", out var fields)) return;
				foreach (var p in fields.EnumerateObject())
				{
					foreach (var c in ViewChild(prefab, p.Name).GetComponents<Component>())
					{
						foreach (var v in p.Value.EnumerateObject())
						{
							var f = FindField(c.GetType(), v.Name);
							if (f != null) f.SetValue(c, ViewValue(prefab, c, f, v.Value));
						}
					}
				}
			}
			finally
			{
				EngineLoop.s_AssetMode--;
			}
		}

		private static Transform ViewChild(GameObject prefab, string path)
		{
			var t = prefab.transform;
			foreach (string n in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
			{
				t = t.Find(n) ?? ((GameObject)MakeChild(t, n, typeof(GameObject), 2, new HashSet<Type>())).transform;
			}
			return t;
		}

		private static object ViewValue(GameObject prefab, Component c, FieldInfo f, JsonElement v)
		{
			var ft = f.FieldType;
			var et = ElementType(ft);
			if (v.ValueKind == JsonValueKind.Number && et != null && IsPlaceholderType(et))
			{
				foreach (Object old in (IList)f.GetValue(c) ?? new Object[0]) if (old) Object.DestroyImmediate(old is Component oc ? oc.gameObject : old);
				return MakeChildren(c, f, et, v.GetInt32(), 2, new HashSet<Type> { c.GetType() });
			}
			if (v.ValueKind == JsonValueKind.String && IsPlaceholderType(ft))
			{
				var t = prefab.transform.Find(v.GetString());
				return ft == typeof(GameObject) ? t.gameObject : (object)t.GetComponent(ft);
			}
			return JsonSerializer.Deserialize(v.GetRawText(), ft, s_Json);
		}

		// The element type of an array or List<> type, else null.
		private static Type ElementType(Type t)
		{
			return t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
		}

		private static bool IsPlaceholderType(Type t)
		{
			return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
		}

		private static void Fill(Component c, int depth, HashSet<Type> onPath)
		{
			if (depth >= PlaceholderDepth) return;
			foreach (var f in Serialization.SerializedFields(c.GetType()))
			{
				var ft = f.FieldType;
				// A new toggle has no group: a view gives it one.
				if (f.DeclaringType == typeof(UI.Toggle)) continue;
				if (IsPlaceholderType(ft))
				{
					if (!(f.GetValue(c) as Object)) f.SetValue(c, MakeChild(c.transform, f.Name, ft, depth, onPath));
				}
				else if (ElementType(ft) is Type et && IsPlaceholderType(et))
				{
					if ((f.GetValue(c) is IList old && old.Count > 0) || onPath.Contains(et)) continue;
					f.SetValue(c, MakeChildren(c, f, et, PlaceholderArrayLength, depth, onPath));
				}
			}
		}

		// count placeholders named after the field, as the field's array or list
		private static object MakeChildren(Component c, FieldInfo f, Type et, int count, int depth, HashSet<Type> onPath)
		{
			var items = Array.CreateInstance(et, count);
			for (int i = 0; i < count; i++) items.SetValue(MakeChild(c.transform, f.Name + "_" + i, et, depth, onPath), i);
			return f.FieldType.IsArray ? items : Activator.CreateInstance(f.FieldType, items);
		}

		private static Object MakeChild(Transform parent, string name, Type type, int depth, HashSet<Type> onPath)
		{
			if (onPath.Contains(type)) return null;
			var child = new GameObject(name, typeof(RectTransform));
			child.transform.SetParent(parent, false);
			if (type == typeof(GameObject)) return child;
			if (typeof(Transform).IsAssignableFrom(type)) return child.transform;
			var comp = child.AddComponent(type);
			if (comp == null) return null;
			onPath.Add(type);
			Fill(comp, depth + 1, onPath);
			onPath.Remove(type);
			return comp;
		}
	}
}

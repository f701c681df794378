// Stand-in for the iGUI library: elements are MonoBehaviours on their own GameObjects keeping the
// state the code uses (label, image, style, passive, position, scale, rotation, opacity, order). A scene's
// elements are made by CreateElements for the code-behind's iGUI fields; a click on element NAME
// calls NAME_Click(element) on the code-behind that declares it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace iGUI
{
	public class iGUIElement : MonoBehaviour
	{
		internal MonoBehaviour m_CodeBehind;

		public GUIContent label = new GUIContent();
		public GUIStyle style = new GUIStyle();
		public bool passive;
		public float opacity = 1f;
		public int order;
		public Rect positionAndSize = new Rect(0, 0, 0.1f, 0.1f);
		public Vector2 scale = new Vector2(1, 1);
		public float rotation;

		/// <summary>positionAndSize in screen pixels.</summary>
		public Rect rect
		{
			get { return new Rect(positionAndSize.x * Screen.width, positionAndSize.y * Screen.height, positionAndSize.width * Screen.width, positionAndSize.height * Screen.height); }
		}

		public void setPosition(Vector2 position)
		{
			positionAndSize.x = position.x;
			positionAndSize.y = position.y;
		}

		public void setPositionAndSize(Rect value)
		{
			positionAndSize = value;
		}

		public void setWidth(float width)
		{
			positionAndSize.width = width > 1 ? width / Screen.width : width;
		}

		public void setHeight(float height)
		{
			positionAndSize.height = height > 1 ? height / Screen.height : height;
		}

		public void setRotation(float angle)
		{
			rotation = angle;
		}

		public void setScale(float value)
		{
			scale = new Vector2(value, value);
		}

		public void setScale(Vector2 value)
		{
			scale = value;
		}

		public void setDynamicFontSize(float size) { }

		/// <summary>What the element shows: its text, else its image's or background's name.</summary>
		public virtual string Shows
		{
			get
			{
				if (!string.IsNullOrEmpty(label.text)) return label.text;
				if (label.image != null) return label.image.name;
				return style.normal.background != null ? style.normal.background.name : string.Empty;
			}
		}

		/// <summary>
		/// What a scene does for a code-behind: an element for each of its public iGUI fields that
		/// is still null, on a GameObject named after the field, under the code-behind's object.
		/// </summary>
		public static void CreateElements(MonoBehaviour codeBehind)
		{
			foreach (FieldInfo field in codeBehind.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (!typeof(iGUIElement).IsAssignableFrom(field.FieldType) || (UnityEngine.Object)field.GetValue(codeBehind) != null) continue;
				field.SetValue(codeBehind, Create(field.FieldType, field.Name, codeBehind));
			}
		}

		static iGUIElement Create(Type type, string name, MonoBehaviour codeBehind)
		{
			GameObject go = new GameObject(name);
			go.transform.parent = codeBehind.transform;
			iGUIElement element = (iGUIElement)go.AddComponent(type);
			element.m_CodeBehind = codeBehind;
			return element;
		}

		/// <summary>The live element of that name, if any.</summary>
		public static iGUIElement Find(string name)
		{
			foreach (GameObject go in Engine.Objects)
			{
				iGUIElement element = go.GetComponent<iGUIElement>();
				if (element != null && go.name == name) return element;
			}
			return null;
		}

		/// <summary>
		/// A tap on the element: NAME_Click(element) on its code-behind, unless it is disabled or
		/// passive. A handler with no field gets its element on the first click.
		/// </summary>
		public static bool Click(string name)
		{
			iGUIElement element = Find(name);
			MethodInfo handler = null;
			if (element == null)
			{
				foreach (GameObject go in Engine.Objects)
					foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
					{
						MethodInfo m = Handler(script, name);
						if (m == null || element != null) continue;
						element = Create(m.GetParameters()[0].ParameterType, name, script);
						handler = m;
					}
				if (element == null)
				{
					Debug.Log("click " + name + ": no such element");
					return false;
				}
			}
			if (!element.enabled || element.passive || !element.gameObject.activeInHierarchy)
			{
				Debug.Log("click " + name + ": ignored (" + (element.passive ? "passive" : "disabled") + ")");
				return false;
			}
			handler = handler ?? Handler(element.m_CodeBehind, name);
			if (handler == null)
			{
				Debug.Log("click " + name + ": no handler");
				return false;
			}
			object caller = handler.GetParameters()[0].ParameterType.IsInstanceOfType(element) ? element : null;
			try
			{
				handler.Invoke(element.m_CodeBehind, new object[] { caller });
			}
			catch (TargetInvocationException e)
			{
				Engine.Report(e.InnerException);
			}
			return true;
		}

		static MethodInfo Handler(MonoBehaviour script, string name)
		{
			if (script == null) return null;
			MethodInfo m = script.GetType().GetMethod(name + "_Click", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m != null && m.GetParameters().Length == 1 && typeof(iGUIElement).IsAssignableFrom(m.GetParameters()[0].ParameterType) ? m : null;
		}
	}

	public class iGUIButton : iGUIElement { }

	public class iGUILabel : iGUIElement { }

	public class iGUIImage : iGUIElement
	{
		public Texture image;

		public override string Shows
		{
			get { return image != null ? image.name : base.Shows; }
		}
	}

	public class iGUITextfield : iGUIElement
	{
		public string value = string.Empty;
	}

	public class iGUILoadingIndicator : iGUIElement { }

	public class iGUICountdown : iGUIElement { }

	public class iGUIGauge : iGUIElement { }

	public class iGUIKnob : iGUIElement { }

	public class iGUIContainer : iGUIElement { }

	public class iGUIWindow : iGUIContainer { }

	public class iGUIPanel : iGUIContainer { }

	public class iGUIScrollView : iGUIContainer { }

	public class iGUISlidePanel : iGUIContainer { }

	public class iGUIRoot : iGUIContainer
	{
		public bool dynamicFontResizing;
	}
}

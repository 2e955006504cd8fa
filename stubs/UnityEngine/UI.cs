// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems): the parts
// keep what is set on them; nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
	}
	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
	public class Text : Graphic { public string text = ""; }
	// As in Unity, a Toggle starts on, and a change of isOn runs the listeners of onValueChanged.
	public class Toggle : Behaviour
	{
		bool on = true;
		public ToggleEvent onValueChanged = new ToggleEvent();
		public bool isOn
		{
			get { return on; }
			set { if (value != on) { on = value; onValueChanged.Invoke(value); } }
		}
		public class ToggleEvent
		{
			System.Action<bool> listeners = delegate { };
			public void AddListener(System.Action<bool> call) { listeners += call; }
			internal void Invoke(bool value) { listeners(value); }
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current
		{
			get
			{
				GameObject go = Host.FindObject(o => o.components.Exists(c => c is EventSystem), true);
				return go == null ? null : go.GetComponent<EventSystem>();
			}
		}
		public GameObject currentSelectedGameObject;
	}
}

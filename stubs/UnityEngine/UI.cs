// Stand-in for Unity's UI and event types (see README.md): what the scripts and the host's wiring use.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = string.Empty;
		public int fontSize = 14;
		public float lineSpacing = 1f;
	}

	public class GraphicRaycaster : Behaviour
	{
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Scrollbar : Behaviour
	{
		public class ScrollEvent : UnityEvent<float>
		{
		}

		float current;
		public int numberOfSteps;
		public ScrollEvent onValueChanged = new ScrollEvent();

		public float value
		{
			get => current;
			set
			{
				// Unlike Unity's Scrollbar, which rounds the value to its steps when numberOfSteps
				// is above 1, this stub ignores numberOfSteps and only clamps to 0..1.
				float clamped = Mathf.Clamp01(value);
				if (clamped == current)
					return;
				current = clamped;
				onValueChanged.Invoke(clamped);
			}
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		UnityAction calls;
		public void AddListener(UnityAction call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}

	public class UnityEvent<T0>
	{
		UnityAction<T0> calls;
		public void AddListener(UnityAction<T0> call) => calls += call;
		public void Invoke(T0 arg0) => calls?.Invoke(arg0);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}

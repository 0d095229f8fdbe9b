// Stand-in for the engine's UI and event-system types (UnityEngine.UI, UnityEngine.EventSystems):
// they hold what the screen would show; the start delivers the person's touches as pointer events.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
	}

	public class Image : Component
	{
		public float fillAmount = 1f;
		public Sprite sprite;
	}

	public class InputField : Component
	{
		public string text = string.Empty;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

// Named by the scripts' using lines only.
namespace UnityEngine.Purchasing
{
}

namespace UnityEngine.Advertisements
{
}

// Stand-in for UnityEngine.EventSystems: the pointer handler interfaces the host calls when it
// presses or releases an object.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}

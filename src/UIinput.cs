using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The meter button: pressing is true from pointer down to pointer up.
/// </summary>
public class UIinput : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public bool pressing;

	public void OnPointerDown (PointerEventData eventData)
	{
		pressing = true;
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		pressing = false;
	}
}

/*
 * Turns pointer presses and drags on a UI joystick into a shared unit direction and an angle in
 * degrees. While the pointer is down, the knob follows it but stays within movementRange of the
 * base. Releasing the pointer recenters the knob and zeroes the direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using GameControllers;

public class MoveJoystick : MonoBehaviour,IPointerDownHandler, IDragHandler, IPointerUpHandler {
	public int movementRange;
	
	public RectTransform buttonBack;
	public RectTransform buttonKnob;

	/// <summary>
	/// These fields are static, so other code can read the latest joystick state without holding a
	/// reference to the component.
	/// </summary>
	public static Vector2 direction=Vector2.zero;
	public static float angle=0f;
	
	public void Reset()
	{
		buttonKnob.position=buttonBack.position;
		direction=Vector2.zero;
	}

	/// <summary>
	/// Example: with the base at (100,100), the pointer at (200,100) and a range of 50, the offset
	/// length is 100, so the knob is placed at (150,100), direction becomes (1,0) and angle becomes
	/// 0.
	/// </summary>
	void MyUpdate(PointerEventData data)
	{
		Vector2 pos=data.position;
		Vector2 center=buttonBack.position;
		
		Vector2 newDirection=pos-center;
		// A pointer exactly on the center skips the update, so the knob, direction and angle keep
		// their previous values.
		if(newDirection.sqrMagnitude>0)
		{
			if(newDirection.magnitude>movementRange)
			{
				pos=center+newDirection.normalized*movementRange;
			}
			
			buttonKnob.position=pos;
			
			direction=newDirection.normalized;
			angle=Mathf.Atan2(direction.y,direction.x)*Mathf.Rad2Deg;	
		}
	}
	
	public void OnDrag(PointerEventData eventData)
	{	
		MyUpdate(eventData);
	}
	public void OnPointerDown(PointerEventData eventData)
	{	
		MyUpdate(eventData);
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		buttonKnob.position=buttonBack.position;
		direction=Vector2.zero;
	}


}

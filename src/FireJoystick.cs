/*
 * Turns presses and drags on a UI control into a fire direction shared through static fields. Any
 * code can read isDown, direction and angle without a reference, and the knob follows the pointer
 * but stays within movementRange of the base.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FireJoystick : MonoBehaviour , IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public int movementRange;

    public RectTransform buttonBack;
    public RectTransform buttonKnob;
    public static Vector2 direction;
    public static float angle;

    public static bool isDown;

    void Start()
    {
        isDown = false;
    }

    public void Reset()
    {
        buttonKnob.position = buttonBack.position;
        isDown = false;
    }
  
    void MyUpdate(PointerEventData data)
    {
        Vector2 pos = data.position;
        Vector2 backPos = buttonBack.position;
        Vector2 pVector = pos - backPos;

        // A zero offset is skipped so normalizing cannot give a zero direction. direction and
        // angle keep their last values after release.
        if (pVector.sqrMagnitude > 0f){ 
            if (pVector.magnitude > movementRange){
                pos = backPos + pVector.normalized * movementRange;
            }
            buttonKnob.position = pos;
            direction = pVector.normalized;
            // Measured in degrees counterclockwise from +x.
            angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;        
        }
    }


    public void OnDrag(PointerEventData eventData)
    {
        MyUpdate(eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        MyUpdate(eventData);
        isDown = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        buttonKnob.position = buttonBack.position;
        isDown = false;
    }
}

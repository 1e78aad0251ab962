/*
 * Handles pointer events for an on-screen control. A press moves the joystick RectTransform to the
 * pointer's screen position and logs the press and current positions; drag and release do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Jes : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler {

    public RectTransform joystick;
    public Vector2 inputVector;
    private bool isActive;
    private bool isOnPos;


    void Update() {
        
    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
        Debug.Log(ped.pressPosition);
        Debug.Log(ped.position);
        joystick.anchoredPosition = ped.position;
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
    }

    public virtual void OnDrag(PointerEventData ped)
    {

    }
}

/*
 * Turns a pointer dragged over a background image into an input vector of length at most 1 and
 * moves the knob image to match; releasing resets both to zero. Horizontal and Vertical return
 * that vector's axes, or Input.GetAxis when the axis is zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    public Image background;
    public Image joystick;
    public Vector2 inputVector;
    private bool isActive;
    private bool isOnPos;


    void Update()
    {

    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
        isActive = true;
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        inputVector = Vector2.zero;
        joystick.rectTransform.anchoredPosition = Vector2.zero;
        isActive = false;
        isOnPos = false;
    }

    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 pos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(background.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {
            // Example: on a 200-wide background, a point 150 right of the pivot gives 0.75, which
            // is doubled to 1.5 and then normalized to length 1, so the knob sits at the edge, 100
            // units out.
            pos.x = (pos.x / background.rectTransform.sizeDelta.x);
            pos.y = (pos.y / background.rectTransform.sizeDelta.y);
            inputVector = new Vector2(pos.x * 2, pos.y * 2);
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;
            joystick.rectTransform.anchoredPosition = new Vector2(inputVector.x * 
                (background.rectTransform.sizeDelta.x / 2), 
                inputVector.y * (background.rectTransform.sizeDelta.y / 2));
        }
    }

    public float Horizontal()
    {
        if (inputVector.x != 0)
        {
            return inputVector.x;
        }
        return Input.GetAxis("Horizontal");
    }

    public float Vertical()
    {
        if (inputVector.y != 0)
        {
            return inputVector.y;
        }
        return Input.GetAxis("Vertical");
    }
}

/*
 * Mouse drag with the same grab-offset movement as Drag but without drop areas, plus handling for
 * the object named WipBag. Pressing WipBag sets the shared maskIsActive flag that Scene4.Update
 * reads to paint masks, and releasing it clears the flag and puts the bag back at a fixed spot.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag1 : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;


    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    #region MouseDown/Drag/Up
    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        Cursor.visible = false;

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        if (gameObject.transform.name == "WipBag")
        {
            GameManager.Instance.maskIsActive = true;
            gameObject.GetComponent<BoxCollider>().center = new Vector3(1.0f, 2.27f, 3);
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = cursorPosition;

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        // On release the collider centre's z goes from 3 back to -2 and the bag snaps to its rest
        // position; the flag is cleared first, so Scene4 stops painting with the release.
        if (gameObject.transform.name == "WipBag")
        {
            GameManager.Instance.maskIsActive = false;
            gameObject.GetComponent<BoxCollider>().center = new Vector3(1.0f, 2.27f, -2);
            gameObject.transform.position = new Vector3(2.661057f, 0.1899036f, -2);
        }
    }

    #endregion MouseDown/Drag/Up
}

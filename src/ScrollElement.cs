/*
 * Turns a long swipe that starts on this UI element into a spawned prefab clone that then follows
 * the pointer. OnPointerDown records the start point and arms detection, and while the button is
 * held Update runs SwipeDetection and then Drags each frame. Each press spawns at most one clone,
 * and releasing the button clears it and restores scrolling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollElement : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    
    /// <summary>
    /// Screen position at pointer down; each frame's swipe vector is measured from it.
    /// </summary>
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    public ScrollRect srct;
    public GameObject preFabInst;
    private GameObject move;
    private bool objDrag;
    /// <summary>
    /// Set on spawn and cleared only by the next pointer down, limiting each press to one clone.
    /// </summary>
    private bool inst;

    public bool up;
    public bool down;
    public bool left;
    public bool right;

    /// <summary>
    /// Armed only from a pointer down on this element until a spawn or release, so presses that
    /// start elsewhere never spawn.
    /// </summary>
    private bool objGen;
    
    void Start()
    {
        move = null;
        objGen = false;
    }

    void Update()
    {


        if (Input.GetMouseButton(0))
        {
            // Detection runs first so a clone spawned this frame is moved to the pointer in the
            // same frame.
            SwipeDetection();
            Drags();
        }
        if ((Input.GetMouseButtonUp(0)))
        {
            move = null;
            objDrag = false;
            srct.enabled = true;
            objGen = false;

        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        objDrag = false;
        inst = false;
        objGen = true;
        
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        srct.enabled = true;
    }
    public void SwipeDetection()
    {
        if (objGen)
        {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

            if (!objDrag && !inst)
            {
                // Threshold is a quarter of the screen height with integer division: at height 800
                // it is 200 pixels, so a swipe from (100,500) to (150,250) gives (50,-250) and
                // passes.
                if (down && currentSwipe.y < (Screen.height / 4) * -1f)
                {
                    Vector2 direction = currentSwipe.normalized;
                    // Normalized x between -0.5 and 0.5 keeps the swipe within 30 degrees of
                    // vertical; for (50,-250) it is about 0.2.
                    if (direction.y < 0 && direction.x > -0.5f && direction.x < 0.5f)
                    {
                        Debug.Log("down swipe");
                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            // Spawns at screen coordinates with unit scale; Drags then places it
                            // at the pointer's world position.
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(1f, 1f, 1f);
                        }
                    }
                }
                if (up && currentSwipe.y > (Screen.height / 4))
                {
                    Vector2 direction = currentSwipe.normalized;
                    if (direction.y > 0 && direction.x > -0.5f && direction.x < 0.5f)
                    {
                        Debug.Log("up swipe");
                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(1f, 1f, 1f);
                        }
                    }
                }
                // Horizontal swipes measure against a quarter of the screen width instead.
                if (left && currentSwipe.x < (Screen.width / 4) * -1f)
                {
                    Vector2 direction = currentSwipe.normalized;
                    if (direction.x < 0 && direction.y > -0.5f && direction.y < 0.5f)
                    {
                        Debug.Log("left swipe");
                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(1f, 1f, 1f);
                        }
                    }
                }
                if (right && currentSwipe.x > (Screen.width / 4))
                {
                    Vector2 direction = currentSwipe.normalized;
                    if (direction.x > 0 && direction.y > -0.5f && direction.y < 0.5f)
                    {
                        Debug.Log("right swipe");
                        if (!inst)
                        {
                            inst = true;
                            objGen = false;
                            move = Instantiate(preFabInst, Input.mousePosition, Quaternion.identity);
                            move.transform.localScale = new Vector3(1f, 1f, 1f);
                        }
                    }
                }
            }
        }
    }
    void Drags()
    {
        if (move != null)
        {
            Vector3 pointerPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Depth is set to zero so the clone stays on the z = 0 plane.
            Vector3 dragPosition = new Vector3(pointerPosition.x, pointerPosition.y, 0f);
            move.transform.position=dragPosition;
            // Disabling the ScrollRect stops the list scrolling under the dragged clone; Update
            // re-enables it on release.
            srct.enabled = false;
        }
    }
}

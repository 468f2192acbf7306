/*
 * Lets the player drag an object with the mouse and, while it moves, checks named objects against
 * fixed drop areas to hand them to the scene scripts. OnMouseDown stores the grab offset and hides
 * the cursor, OnMouseDrag moves the object and tests the drop rules, and OnMouseUp shows the
 * cursor again. Each of the three hooks raises its own event for any subscriber. A successful drop
 * destroys this component, which ends further drag calls and, through OnDestroy, restores the
 * cursor.
 */
using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Unity sends the OnMouse callbacks only to objects with a collider, so the attribute makes sure
/// one is present.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    /// <summary>
    /// Not assigned in this class, so its z stays 0 and each screen point below is converted at
    /// zero depth from the camera.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at press time, added back during the drag
    /// so the object doesn't jump its centre onto the pointer.
    /// </summary>
    private Vector3 offset;


    /// <summary>
    /// Each event is null until something subscribes, hence the null checks before every call.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    #region MouseDown/Drag/Up
    void OnMouseDown()
    {
        // Example: object at (1, 0, 0) and cursor mapped to (0.5, 0, 0) gives offset (0.5, 0, 0);
        // moving the cursor to (2, 0, 0) then puts the object at (2.5, 0, 0).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        Cursor.visible = false;

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Runs on every frame the button stays held after pressing this object, so the drop checks
        // below are tested continuously, not only on release.
        transform.position = cursorPosition;

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        #region Toppings

        // Each check compares the object's name, so at most one branch matches. Item1 to Item7
        // share one drop area: x between -2.044 and 2.81 and y between -1.202 and 1.491, all
        // bounds exclusive.
        if (gameObject.transform.name == "Item2")
        {
            if (gameObject.transform.position.x > -2.044f && gameObject.transform.position.x < 2.81f)
            {
                if(gameObject.transform.position.y < 1.491f && gameObject.transform.position.y > -1.202f)
                {
                    // Destroy is deferred to the end of the frame, so the tween and the scene call
                    // still run; after that no more drag callbacks arrive and OnDestroy shows the
                    // cursor again.
                    Destroy(gameObject.GetComponent<Drag>());
                    gameObject.transform.DOMove(new Vector3(-1, 1.7863f, 0), 1.0f);
                    FindObjectOfType<Scene1>().FloorIn(gameObject);
                }
            }
        }

        if (gameObject.transform.name == "Item1")
        {
            if (gameObject.transform.position.x > -2.044f && gameObject.transform.position.x < 2.81f)
            {
                if (gameObject.transform.position.y < 1.491f && gameObject.transform.position.y > -1.202f)
                {
                    Destroy(gameObject.GetComponent<Drag>());
                    gameObject.transform.DOMove(new Vector3(-1, 1.7863f, 0), 1.0f);
                    FindObjectOfType<Scene1>().BakingPowder();
                }
            }
        }

        if (gameObject.transform.name == "Item7")
        {
            if (gameObject.transform.position.x > -2.044f && gameObject.transform.position.x < 2.81f)
            {
                if (gameObject.transform.position.y < 1.491f && gameObject.transform.position.y > -1.202f)
                {
                    Destroy(gameObject.GetComponent<Drag>());
                    gameObject.transform.DOMove(new Vector3(0, 1.7863f, 0), 1.0f);
                    FindObjectOfType<Scene1>().SaltPowder();
                }
            }
        }

        if (gameObject.transform.name == "Item6")
        {
            if (gameObject.transform.position.x > -2.044f && gameObject.transform.position.x < 2.81f)
            {
                if (gameObject.transform.position.y < 1.491f && gameObject.transform.position.y > -1.202f)
                {
                    Destroy(gameObject.GetComponent<Drag>());
                    gameObject.transform.DOMove(new Vector3(-1, 1.7863f, 0), 1.0f);
                    FindObjectOfType<Scene1>().OilBottle();
                }
            }
        }

        if (gameObject.transform.name == "Item3")
        {
            if (gameObject.transform.position.x > -2.044f && gameObject.transform.position.x < 2.81f)
            {
                if (gameObject.transform.position.y < 1.491f && gameObject.transform.position.y > -1.202f)
                {
                    Destroy(gameObject.GetComponent<Drag>());
                    // This item and Item4 tween to the origin instead of the 1.7863 height used by
                    // the others, and Item4 takes 0.3 seconds.
                    gameObject.transform.DOMove(new Vector3(0, 0, 0), 1.0f);
                    FindObjectOfType<Scene1>().EggBreak();
                }
            }
        }

        if (gameObject.transform.name == "Item4")
        {
            if (gameObject.transform.position.x > -2.044f && gameObject.transform.position.x < 2.81f)
            {
                if (gameObject.transform.position.y < 1.491f && gameObject.transform.position.y > -1.202f)
                {
                    Destroy(gameObject.GetComponent<Drag>());
                    gameObject.transform.DOMove(new Vector3(0, 0, 0), 0.3f);
                    FindObjectOfType<Scene1>().Butter();
                }
            }
        }

        if (gameObject.transform.name == "Item5")
        {
            if (gameObject.transform.position.x > -2.044f && gameObject.transform.position.x < 2.81f)
            {
                if (gameObject.transform.position.y < 1.491f && gameObject.transform.position.y > -1.202f)
                {
                    Destroy(gameObject.GetComponent<Drag>());
                    gameObject.transform.DOMove(new Vector3(1, 1.7863f, 0), 0.5f);
                    FindObjectOfType<Scene1>().MilkJug();
                }
            }
        }

        // The mixer keeps its Drag component, so it is never dropped; its animation runs only
        // while it is held inside its own area.
        if (gameObject.transform.name == "Mixer")
        {
            if (gameObject.transform.position.x > -1f && gameObject.transform.position.x < 1.91f)
            {
                if (gameObject.transform.position.y < 2.491f && gameObject.transform.position.y > 0.502f)
                {
                    // When the "Mixer" clip is not reported playing, Play starts both animators;
                    // otherwise Resume is called instead. The sound starts only if it is not
                    // already playing, so it isn't restarted on every drag frame.
                    if (!GameObject.Find("MixA").GetComponent<tk2dSpriteAnimator>().IsPlaying("Mixer"))
                    {
                        GameObject.Find("MixA").GetComponent<tk2dSpriteAnimator>().Play();
                        GameObject.Find("BLayerMix").GetComponent<tk2dSpriteAnimator>().Play();
                        if(!GameObject.Find("MixerS").GetComponent<AudioSource>().isPlaying)
                        {
                            GameObject.Find("MixerS").GetComponent<AudioSource>().Play();
                        }
                    }
                    else
                    {
                        GameObject.Find("MixA").GetComponent<tk2dSpriteAnimator>().Resume();
                        GameObject.Find("BLayerMix").GetComponent<tk2dSpriteAnimator>().Resume();
                        if (!GameObject.Find("MixerS").GetComponent<AudioSource>().isPlaying)
                        {
                            GameObject.Find("MixerS").GetComponent<AudioSource>().Play();
                        }
                    }
                    
                }
                else
                {
                    // Leaving the area vertically or horizontally pauses both animators, so a
                    // later entry takes the Resume path.
                    GameObject.Find("MixA").GetComponent<tk2dSpriteAnimator>().Pause();
                    GameObject.Find("BLayerMix").GetComponent<tk2dSpriteAnimator>().Pause();

                    
                }
            }
            else
            {
                GameObject.Find("MixA").GetComponent<tk2dSpriteAnimator>().Pause();
                GameObject.Find("BLayerMix").GetComponent<tk2dSpriteAnimator>().Pause();


            }
        }

        // BowlBake and Mold use their own drop areas and report to Scene2 instead of Scene1.
        if (gameObject.transform.name == "BowlBake")
        {
            if (gameObject.transform.position.x > 0.644f && gameObject.transform.position.x < 4.81f)
            {
                if (gameObject.transform.position.y < 0.491f && gameObject.transform.position.y > -1.202f)
                {
                    Destroy(gameObject.GetComponent<Drag>());
                    gameObject.transform.DOMove(new Vector3(0, 1.7863f, 0), 1.0f);
                    FindObjectOfType<Scene2>().BowlDropping();
                }
            }
        }

        if (gameObject.transform.name == "Mold")
        {
            if (gameObject.transform.position.x > -1.363445f && gameObject.transform.position.x < 1.656772f)
            {
                if (gameObject.transform.position.y < 1.4263031f && gameObject.transform.position.y > -0.2499175f)
                {
                    Destroy(gameObject.GetComponent<Drag>());
                    gameObject.transform.DOMove(new Vector3(0.0688954f, 0.5970932f, 0), 1.0f);
                    FindObjectOfType<Scene2>().BakeInOven();
                }
            }
        }
        #endregion

    }

    void OnMouseUp()
    {
        Cursor.visible = true;

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }

    // A drop destroys this script mid-drag, so OnMouseUp never comes; the drag ends here instead.
    void OnDestroy()
    {
        // OnDestroy also runs when the whole object is destroyed or its scene unloads, so
        // subscribers get ActionUpEvent then as well.
        OnMouseUp();
    }

    #endregion MouseDown/Drag/Up
}

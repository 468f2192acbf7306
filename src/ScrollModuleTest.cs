/*
 * Swipe-to-spawn behaviour driven by public methods the class never calls itself: ButtonDown
 * records the start, ButtonDrag classifies the direction and spawns or moves a clone, and the
 * remaining methods are empty or only log.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScrollModuleTest : MonoBehaviour
{
    public ScrollRect srect;
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    public GameObject preFabInst;
    private GameObject move;
    public Button[] rectBtn;
    private bool objDrag;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    public void ScrollDragBegin()
    {
        
    }
    public void scrooldragEng()
    {
       
    }
    public void ButtonDown()
    {
        firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        objDrag = false;
    }
    public void ButtonDrag()
    {
      
        
        secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
        // Only direction matters here, with no distance threshold; if the pointer has not moved,
        // the zero vector matches no branch.
        currentSwipe.Normalize();
        Vector3 pointerPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Any mostly downward movement spawns one clone at the pointer's world position; objDrag
        // blocks more until the next ButtonDown.
        if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f && !objDrag)
        {
            Debug.Log("down swipe");
            move = Instantiate(preFabInst, pointerPosition, Quaternion.identity);
            objDrag = true;
        }
        // Left and right swipes only log.
        if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
        {
            Debug.Log("left swipe " + srect.content.anchoredPosition.x);
           
        }
        if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
        {
            Debug.Log("right swipe");
        }
        if (objDrag)
        {
            Vector3 dragPosition = new Vector3(pointerPosition.x, pointerPosition.y, 0f);
            move.transform.position = dragPosition;
        }
      
    }
    public void ButtonUp()
    {

    }

    public void MovebtnSelect()
    {
        Debug.Log("Move item Select");
    }
}

using UnityEngine;

/// <summary>
/// Added to the cake by Scene4.EatBtn. Each press on the cake takes one bite: the "Eat" sound plays
/// and the cake shrinks a step. The fourth bite hides the cake and its toppings.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class EatScript : MonoBehaviour
{
    private const int Bites = 4;
    private int bitten;
    private Vector3 fullScale;

    void Start()
    {
        fullScale = transform.localScale;
    }

    void OnMouseDown()
    {
        bitten++;
        SoundManager.PlaySfx("Eat");
        transform.localScale = fullScale * ((Bites - bitten) / (float)Bites);
        if (bitten == Bites)
        {
            gameObject.SetActive(false);
            GameObject.Find("TopingSet").SetActive(false);
        }
    }
}

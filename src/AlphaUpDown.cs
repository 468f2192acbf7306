using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pulses the tk2dSprite alpha between min and max. It moves 0.01 every 0.01 seconds, and each fade
/// starts the other when it finishes, the fade down a frame later so that min and max left equal
/// don't start each other without end.
/// </summary>
public class AlphaUpDown : MonoBehaviour
{
    public float min;
    public float max;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(FadeAlphaDown());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator FadeAlphaUp()
    {
        for(float i = min; i< max;i+=0.01f)
        {
            gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, i);
            yield return new WaitForSeconds(0.01f);
        }

        yield return null;
        StartCoroutine(FadeAlphaDown());
    }

    IEnumerator FadeAlphaDown()
    {
        for (float i = max; min < i; i -= 0.01f)
        {
            gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, i);
            yield return new WaitForSeconds(0.01f);
        }

        StartCoroutine(FadeAlphaUp());
    }
}

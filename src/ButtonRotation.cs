using UnityEngine;

public class ButtonRotation : MonoBehaviour
{
    public float rotationValue = -20;
    public float time = 0.5f;
    // Start is called before the first frame update
    void Start()
    {
        // From a zero start, this begins at the opposite angle so the ping-pong swings evenly
        // between both signs of rotationValue.
        float revertValue = rotationValue*-1;
        gameObject.transform.Rotate(new Vector3(0, 0, revertValue));
        iTween.RotateTo(gameObject, iTween.Hash("z",rotationValue,"time",time,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
    }

    // Update is called once per frame 
    void Update()
    {
        
    }
}

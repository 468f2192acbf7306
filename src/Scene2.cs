/*
 * Runs the baking stage. BowlDropping pours the bowl into the mold, and when the bowl is empty
 * BowlEmpty moves the mold into place. HintActive then shows the hint and adds Drag to the mold.
 * BakeInOven runs a timed coroutine that shrinks the mold into the oven, fades in the baked layer,
 * brings the mold back out and shows the next button.
 */
using System.Collections;
using UnityEngine;

using UnityEngine.SceneManagement;
using DG.Tweening;

public class Scene2 : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector. It is hidden during each action and shown again only by HintActive.
    /// </summary>
    public GameObject hint;
    // Use this for initialization
    void Start()
    {
        SoundManager.PlayMusic("MainMenu");
    }


    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {

            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);

        }
    }
    public void BowlDropping()
    {
        hint.SetActive(false);
        GameObject.Find("BowlBake").transform.DORotate(new Vector3(0, 0, -45), .5f, RotateMode.Fast);
        GameObject.Find("BowlParticle").GetComponent<ParticleSystem>().Play();
        // BowlEmpty runs after the 1 s delay plus 2.5 s, while MoldLayer grows over the same span.
        GameObject.Find("BLayerMix").transform.DOScale(new Vector3(0, 0, 0), 2.5f).OnComplete(BowlEmpty).SetDelay(1);
        GameObject.Find("MoldLayer").transform.DOScale(new Vector3(1, 1, 1), 2.5f).SetDelay(1);
        SoundManager.PlaySfx("FlorrPour",.7f);

    }
    public void BowlEmpty()
    {  
        GameObject.Find("BowlBake").transform.DOJump(new Vector2(13f, -0.89f), 2, 1, 1f).SetEase(Ease.Linear);
        GameObject.Find("Mold").transform.DOLocalMove(new Vector2(-2f, -0.89f), 1.0f).SetEase(Ease.Linear).OnComplete(HintActive);
    }
    public void HintActive()
    {
        hint.transform.position= new Vector2(-2.46f, 0.9f);
        hint.SetActive(true);
        // SetLoops with Restart plays the move twice, snapping back to the start before the second
        // pass.
        GameObject.Find("Hint").transform.DOLocalMove(new Vector2(-.4354227f, 1.85f), 1f).SetLoops(2, LoopType.Restart);
        GameObject.Find("Mold").AddComponent<Drag>();

    }
    public void BakeInOven()
    {
        GameObject.Find("Mold").transform.DOScale(new Vector3(.5f, .5f, 1), .5f).SetDelay(.5f);
        hint.SetActive(false);
        StartCoroutine(BakingStart());
    }
    IEnumerator BakingStart()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("Oven").GetComponent<tk2dSprite>().SetSprite("Oven-1");
        // Order 25 draws the oven over the mold while it is closed. Order 4 is restored when it
        // opens.
        GameObject.Find("Oven").GetComponent<tk2dSprite>().SortingOrder = 25;
        yield return new WaitForSeconds(1);
        SoundManager.PlaySfx("OvenBake");
        // Alpha rises by 0.1 every 0.1 s, so the fade takes about one second.
        for(float i = 0; i < 1f; )
        {
          
        GameObject.Find("MoldLayerB").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, i);
        yield return new WaitForSeconds(.1f);
            i += .1f;
        }
        // Setting alpha to exactly 1 is needed because the summed float steps need not land on 1.
        GameObject.Find("MoldLayerB").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(4);
        GameObject.Find("Oven").GetComponent<tk2dSprite>().SetSprite("Oven-2");
        GameObject.Find("Oven").GetComponent<tk2dSprite>().SortingOrder = 4;
        yield return new WaitForSeconds(.1f);
        GameObject.Find("Mold").transform.DOLocalMove(new Vector2(0f, -0.57f), 1f);
        GameObject.Find("Mold").transform.DOScale(new Vector3(1, 1, 1), .5f);
        yield return new WaitForSeconds(.1f);
        GameObject.Find("NextBtn").transform.DOMove(new Vector3(4, 2, 0), 1.0f).SetDelay(1f).SetEase(Ease.OutBounce);
        SoundManager.PlaySfx("SceneComplete");

    }
    void NextLevel()
    {
        SoundManager.PlaySfx("Click2");
        AdsHandler.Instance.ShowApplovin();
        // Loads build index 3 directly.
        SceneManager.LoadScene(3);
    }
}

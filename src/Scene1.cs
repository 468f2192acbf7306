/*
 * Runs a scripted mixing sequence. On start, seven items and a hint jump into place one after
 * another. After that, FloorIn, BakingPowder, SaltPowder, OilBottle, EggBreak and Butter each play
 * a pour or sprite-swap animation, send the used item off screen and add a Drag component to the
 * next item. MilkJug ends the chain: it hands control to BlendMix, which runs when the BLayerMix
 * animator finishes a clip and then shows the next button. Every step finds its scene objects by
 * name at call time, so each named object must exist and be active when its step runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Scene1 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        ItemsEnter();
        SoundManager.PlayMusic("Cooking");
        AdsHandler.Instance.ShowChartboost();
    }

    // Update is called once per frame
    void Update()
    {
        // Escape reloads the scene one build index below the current one.
        if (Input.GetKey(KeyCode.Escape))
        {
           
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);

        }
    }

    /// <summary>
    /// Slides the hint off to the left over one second. Every step calls this first so the hint is
    /// out of the way while the step plays, and the step's closing code moves the hint to its next
    /// spot.
    /// </summary>
    void HintBack()
    {
        GameObject.Find("Hint").transform.DOLocalMove(new Vector2(-13.3f, -0.41f), 1f);
    }
    /// <summary>
    /// DOJump takes the end point, a jump height of 2, one jump and a one-second duration. Delays
    /// grow by 0.25 s from 0.5 s to 2.0 s, so Item7 lands last at 3.0 s. The hint starts moving at
    /// 2.5 s.
    /// </summary>
    void ItemsEnter()
    {
        GameObject.Find("Item1").transform.DOJump(new Vector2(-4.05f, -1.54f), 2, 1, 1f).SetEase(Ease.Linear).SetDelay(0.5f);

        GameObject.Find("Item2").transform.DOJump(new Vector2(-2.5f, -1.6f), 2, 1, 1.0f).SetEase(Ease.Linear).SetDelay(0.75f);

        GameObject.Find("Item3").transform.DOJump(new Vector2(3.46f, -1.75f), 2, 1, 1.0f).SetEase(Ease.Linear).SetDelay(1.0f);

        GameObject.Find("Item4").transform.DOJump(new Vector2(4.012f, -0.789f), 2, 1, 1.0f).SetEase(Ease.Linear).SetDelay(1.25f);

        GameObject.Find("Item5").transform.DOJump(new Vector2(3.1f, 0.186f), 2, 1, 1.0f).SetEase(Ease.Linear).SetDelay(1.5f);

        GameObject.Find("Item6").transform.DOJump(new Vector2(-4.07f, 0.186f), 2, 1, 1.0f).SetEase(Ease.Linear).SetDelay(1.75f);

        GameObject.Find("Item7").transform.DOJump(new Vector2(-3.19f, -0.021f), 2, 1, 1.0f).SetEase(Ease.Linear).SetDelay(2.00f);

        GameObject.Find("Hint").transform.DOLocalMove(new Vector2(-3.3f, -0.41f), 1f).SetEase(Ease.Linear).SetDelay(2.5f);


    }
    /// <summary>
    /// The passed object tilts -45 degrees to pour. Item2Layer shrinks while FloorBowl grows, each
    /// over 2.5 s after a 1 s delay, so FloorBack runs about 3.5 s after this call.
    /// </summary>
    public void FloorIn(GameObject obj)
    {

        HintBack();
        obj.transform.DORotate(new Vector3(0, 0, -45), .5f, RotateMode.Fast);
        GameObject.Find("FlorParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Item2Layer").transform.DOScale(new Vector3(0, 0, 0), 2.5f).SetEase(Ease.Linear).SetDelay(1);
        GameObject.Find("FloorBowl").transform.DOScale(new Vector3(1, 1, 1), 2.5f).OnComplete(FloorBack).SetEase(Ease.Linear).SetDelay(1);

        SoundManager.PlaySfx("FlorrPour",1.5f);
    }
    /// <summary>
    /// x = 13 is the exit point each finished item jumps to. Adding Drag to Item1 sets it up as the
    /// next item in the chain.
    /// </summary>
    void FloorBack()
    {
        GameObject.Find("Item2").transform.DOJump(new Vector2(13f, -0.89f), 2, 1, 1f).SetEase(Ease.Linear);
        GameObject.Find("Hint").transform.DOLocalMove(new Vector2(-4.27851f, -0.43984f), 1.0f).SetEase(Ease.Linear).SetDelay(0.5f);
        GameObject.Find("Item1").AddComponent<Drag>();
    }
    /// <summary>
    /// Same pattern as FloorIn, but it tilts Item1 by -65 degrees and its tween on BakingPowderBowl
    /// calls BakingBack when it ends.
    /// </summary>
    public void BakingPowder()
    {
        HintBack();
        GameObject.Find("Item1").transform.DORotate(new Vector3(0, 0, -65), .5f, RotateMode.Fast);
        GameObject.Find("BakingParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("BakingPowderBowl").transform.DOScale(new Vector3(1, 1, 1), 2.5f).OnComplete(BakingBack).SetEase(Ease.Linear).SetDelay(1);
        SoundManager.PlaySfx("FlorrPour",1.5f);
    }
    void BakingBack()
    {
        GameObject.Find("Item1").transform.DOJump(new Vector2(13f, -0.89f), 2, 1, 1f).SetEase(Ease.Linear);
        GameObject.Find("Hint").transform.DOLocalMove(new Vector2(-3.495823f, 1.108142f), 1.0f).SetEase(Ease.Linear).SetDelay(0.5f);
        GameObject.Find("Item7").AddComponent<Drag>();
    }
    /// <summary>
    /// If BakingPowder has already run, BakingPowderBowl is at full scale. The tween then only acts
    /// as a 3.5 s timer before SaltBack.
    /// </summary>
    public void SaltPowder()
    {
        HintBack();
        GameObject.Find("Item7").transform.DORotate(new Vector3(0, 0, -180), .5f, RotateMode.Fast);
        GameObject.Find("SaltParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("BakingPowderBowl").transform.DOScale(new Vector3(1, 1, 1), 2.5f).OnComplete(SaltBack).SetEase(Ease.Linear).SetDelay(1);
        SoundManager.PlaySfx("SaltS",1.5f);
    }
    void SaltBack()
    {
        GameObject.Find("Item7").transform.DOJump(new Vector2(13f, -0.89f), 2, 1, 1f).SetEase(Ease.Linear);
        GameObject.Find("Hint").transform.DOLocalMove(new Vector2(-4.275823f, 1.208142f), 1.0f).SetEase(Ease.Linear).SetDelay(0.5f);
        GameObject.Find("Item6").AddComponent<Drag>();
    }
    public void OilBottle()
    {
        HintBack();
        StartCoroutine(OilBottleAnim());
    }
    /// <summary>
    /// Timeline: after 1 s the bottle switches to its pouring sprite and oil starts flowing.
    /// OilLayer grows from 2 s to 4.5 s, and the 3.5 s wait lines the stop of the particles up with
    /// the end of that growth. After a further 0.35 s the bottle exits and Item3 gets Drag.
    /// </summary>
    IEnumerator OilBottleAnim()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("Item6").GetComponent<tk2dSprite>().SetSprite("Oil-Drop");
        GameObject.Find("OilParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("OilLayer").transform.DOScale(new Vector3(1, 1, 1), 2.5f).SetEase(Ease.Linear).SetDelay(1);
        SoundManager.PlaySfx("OilS",1);
        yield return new WaitForSeconds(3.5f);
        GameObject.Find("OilParticle").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Item6").GetComponent<tk2dSprite>().SetSprite("Oil");
        yield return new WaitForSeconds(.35f);
        GameObject.Find("Item6").transform.DOJump(new Vector2(13f, -0.89f), 2, 1, 1f).SetEase(Ease.Linear);
        GameObject.Find("Hint").transform.DOLocalMove(new Vector2(3.275823f, -1.208142f), 1.0f).SetEase(Ease.Linear).SetDelay(0.5f);

        GameObject.Find("Item3").AddComponent<Drag>();
    }
    public void EggBreak()
    {
        HintBack();
        StartCoroutine(EggBreakAnim());
    }
    /// <summary>
    /// The sprite changes in stages, Egg, then Brok-Egg while sliding to the bowl spot, then
    /// Egg-Bowl at 1.5 scale. The waits keep each sprite on screen for its part of the move.
    /// </summary>
    IEnumerator EggBreakAnim()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("Item3").GetComponent<tk2dSprite>().SetSprite("Egg");
        yield return new WaitForSeconds(.5f);
        SoundManager.PlaySfx("EggCrack",1);
        GameObject.Find("Item3").GetComponent<tk2dSprite>().SetSprite("Brok-Egg");
        GameObject.Find("Item3").transform.DOLocalMove(new Vector2(-.33f, -.352f), 0.5f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(.25f);
        GameObject.Find("Item3").transform.DOScale(new Vector3(1.5f, 1.5f, 1), 0.5f).SetEase(Ease.Linear);
        GameObject.Find("Item3").GetComponent<tk2dSprite>().SetSprite("Egg-Bowl");
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Hint").transform.DOLocalMove(new Vector2(3.275823f, -0.208142f), 1f).SetEase(Ease.Linear);
        GameObject.Find("Item4").AddComponent<Drag>();
    }
    public void Butter()
    {
        HintBack();
        StartCoroutine(ButterChange());

    }
    /// <summary>
    /// The butter shrinks to zero over 0.5 s and its sprite is swapped at 0.4 s, while it is almost
    /// invisible. It then moves and grows back to full size.
    /// </summary>
    IEnumerator ButterChange()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("Item4").transform.DOScale(new Vector3(0, 0, 0), 0.5f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(.4f);
        GameObject.Find("Item4").GetComponent<tk2dSprite>().SetSprite("Butt-Bowl");
        GameObject.Find("Item4").transform.DOLocalMove(new Vector2(0.33f, -0.352f), 0.15f).SetEase(Ease.Linear);
        GameObject.Find("Item4").transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.Linear);
        yield return new WaitForSeconds(.5f);
        GameObject.Find("Hint").transform.DOLocalMove(new Vector2(2.75823f, 1.508142f), 1f).SetEase(Ease.Linear);
        GameObject.Find("Item5").AddComponent<Drag>();
    }
    /// <summary>
    /// No OnComplete pour sound is played here. MilkBack runs after the 1 s delay plus the 2.5 s
    /// growth of BLayerMix.
    /// </summary>
    public void MilkJug()
    {
        HintBack();
        GameObject.Find("Item5").transform.DORotate(new Vector3(0, 0, 45), .5f, RotateMode.Fast);
        GameObject.Find("MilkParticle").GetComponent<ParticleSystem>().Play();
        GameObject.Find("BLayerMix").transform.DOScale(new Vector3(1, 1, 1), 2.5f).OnComplete(MilkBack).SetEase(Ease.Linear).SetDelay(1);


    }
    /// <summary>
    /// Assigning rather than adding replaces any earlier AnimationCompleted handler on BLayerMix,
    /// so BlendMix is the only callback. It fires when that animator completes a clip. Item3 and
    /// Item4 are set to sorting order 5, which changes where they draw relative to the other
    /// sprites.
    /// </summary>
    void MilkBack()
    {
        GameObject.Find("Item5").transform.DOJump(new Vector2(13f, -0.89f), 2, 1, 1f).SetEase(Ease.Linear);
        GameObject.Find("Mixer").transform.DOLocalMove(new Vector2(3.53f, 2.482f), 1.0f).SetEase(Ease.Linear).SetDelay(0.5f);
        GameObject.Find("BLayerMix").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = BlendMix;
        GameObject.Find("Item3").GetComponent<tk2dSprite>().SortingOrder = 5;
        GameObject.Find("Item4").GetComponent<tk2dSprite>().SortingOrder = 5;

    }
    /// <summary>
    /// The parameters match the tk2dSpriteAnimator completion delegate. The mixer leaves the
    /// screen, its Drag is removed and MixA stops. Looping sound is stopped before the completion
    /// sound plays.
    /// </summary>
    void BlendMix(tk2dSpriteAnimator anim, tk2dSpriteAnimationClip clip )
    {
        GameObject.Find("Mixer").transform.DOJump(new Vector2(13f, -0.89f), 2, 1, 1f).SetEase(Ease.Linear);
        Destroy(GameObject.Find("Mixer").GetComponent<Drag>());
        GameObject.Find("MixA").GetComponent<tk2dSpriteAnimator>().Stop();
        GameObject.Find("NextBtn").transform.DOMove(new Vector3(4,2,0), 1.0f).SetDelay(1f).SetEase(Ease.OutBack);
        SoundManager.StopSfx();
        Debug.Log("complete");
        SoundManager.PlaySfx("SceneComplete");
    }

    /// <summary>
    /// Loads build index 2 directly rather than a position relative to the current scene.
    /// </summary>
    void NextLevel()
    {
        SoundManager.PlaySfx("Click2");
        AdsHandler.Instance.ShowIntestitial();    
        SceneManager.LoadScene(2);
    }

}

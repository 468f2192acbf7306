/*
 * Runs the cake decorating scene. While the shared maskIsActive flag is set and the mouse is held,
 * Update raycasts under the cursor: tagged cake pieces are counted and switched off, and hits on
 * Base spawn a mask copy at the bag's position. The tenth counted piece calls LayerComplete, which
 * locks the cake, clears the masks and opens the first panel. Each selection method then sets
 * panels to the index of the next step, and NextPanelBtnIn slides in a button, NextBtn once panels
 * reaches 6.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene4 : MonoBehaviour
{
    public GameObject wipingBag;
    public GameObject maskInstance;
    public GameObject CakeChildColiderSet;

    public GameObject[] PanelSelect;
    public GameObject[] CookieToping;
    public GameObject[] MoonToping;
    public GameObject[] TreeToping;
    public GameObject[] Btns;
    /// <summary>
    /// Distinct cakeD pieces hit in the current layer; CakeSelection resets it to 0.
    /// </summary>
    private int count;
    private int CakeValue = 3;
    private GameObject spawnObj;
    /// <summary>
    /// Index into PanelSelect of the next panel to show: 1 after LayerComplete, then 2 to 6 from
    /// the selection methods.
    /// </summary>
    private int panels;
    private GameObject obj;

    // Start is called before the first frame update
    void Start()
    {
        SoundManager.PlayMusic("TopnigM");
    }

    // Update is called once per frame
    void Update()
    {
        if(GameManager.Instance.maskIsActive && Input.GetMouseButton(0))
        {
            // The spawned mask follows the bag's position flattened to z 0, not the ray's hit
            // point.
            Vector3 maskPosition = wipingBag.transform.position;
            maskPosition.z = 0.0f;

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 100))
            {
                Debug.Log("hit " + hit.transform.name);
                if (hit.collider.tag == "cakeD")
                {
                    // With its collider off the piece is no longer hit by the ray, so each piece
                    // adds to count once. Example: the tenth distinct piece raises count to 10,
                    // which passes the > 9 test.
                    hit.transform.gameObject.GetComponent<BoxCollider>().enabled = false;

                    count++;
                    Debug.Log("count" + count);
                    if(count > 9)
                    {
                        LayerComplete();
                    }
                }
                else if(hit.collider.name == "Base")
                {
                    // Masks go under MaskSet so the layer code can remove them all by walking its
                    // children.
                    spawnObj = Instantiate(maskInstance, maskPosition, Quaternion.identity);
                     spawnObj.transform.SetParent(GameObject.Find("MaskSet").transform);
                }
            }
        }

        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex-1);
        }
    }

    private void LayerComplete()
    {
        Debug.Log("laye completed");
        // Drag1 has no OnDestroy, so removing it mid-press skips its OnMouseUp and leaves
        // maskIsActive set; disabling Base and every piece collider below keeps later raycasts
        // from counting or spawning, and Topping1 clears the flag.
        Destroy(GameObject.Find("WipBag").GetComponent<Drag1>());
        GameObject.Find("Cake").GetComponent<tk2dSprite>().SetSprite("Cake" + CakeValue);
        GameObject.Find("Base").GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("CakeF").GetComponent<tk2dSprite>().SetSprite("Cake" + CakeValue);

        
        // Destroy takes effect at the end of the frame, so childCount stays fixed during the loop
        // and every child is reached.
        for (int i = 0; i < GameObject.Find("MaskSet").transform.childCount; i++)
        {
            Destroy(GameObject.Find("MaskSet").transform.GetChild(i).gameObject);
           
        }

        GameObject.Find("WipBag").transform.DOMove(new Vector3(13.66f, 0.28f, -2f), 1.0f);

        PanelSelect[0].gameObject.SetActive(true);

        for (int i = 0; i < CakeChildColiderSet.transform.childCount; i++)
        {
            CakeChildColiderSet.transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = false;
        }

        // PanelSelect[0] is already shown; panels points at the one NextPanel should open next.
        panels = 1;
        NextPanelBtnIn();
    }


    public void CakeSelection(int val)
    {
        // Example: val 2 shows "Cake2" on CakeF now, and on Cake as well once this layer
        // completes.
        CakeValue = val;
        GameObject.Find("CakeF").GetComponent<tk2dSprite>().SetSprite("Cake"+val);
        GameObject.Find("WipBag").transform.DOMove(new Vector3(3.26f, 0.28f, -2f), 1.0f);
        // Restores the Drag1 that LayerComplete destroyed; the steps below undo the rest of
        // LayerComplete so a new layer can be painted from count 0.
        GameObject.Find("WipBag").AddComponent<Drag1>();

        for (int i = 0; i < GameObject.Find("MaskSet").transform.childCount; i++)
        {
            Destroy(GameObject.Find("MaskSet").transform.GetChild(i).gameObject);

        }

        for (int i = 0; i < CakeChildColiderSet.transform.childCount; i++)
        {
            CakeChildColiderSet.transform.GetChild(i).gameObject.GetComponent<BoxCollider>().enabled = true;
        }

        count = 0;

        GameObject.Find("NextPanel").transform.DOMove(new Vector3(9.23f, 0.5f, 1f), 1.0f).SetEase(Ease.OutBack);
        GameObject.Find("Base").GetComponent<BoxCollider>().enabled = true;

        SoundManager.PlaySfx("Click2");
    }

    private void NextPanelBtnIn()
    {
        // panels is 6 only after ChangeSelection2, the last step, so the final button comes in
        // instead of NextPanel.
        if(panels == 6)
        {
            GameObject.Find("NextBtn").transform.DOMove(new Vector3(4f, -1.5f, 1f), 1.0f).SetEase(Ease.OutBack);
        }
        else
        {
            GameObject.Find("NextPanel").transform.DOMove(new Vector3(4f, -1.5f, 1f), 1.0f).SetEase(Ease.OutBack);
        }
        
    }

    private void NextPanel()
    {
        for (int i = 0; i < PanelSelect.Length; i++)
        {
            PanelSelect[i].gameObject.SetActive(false);
        }

        // panels must stay below PanelSelect.Length. Example: after Topping1 sets 2,
        // PanelSelect[2] opens.
        PanelSelect[panels].gameObject.SetActive(true);

        GameObject.Find("NextPanel").transform.DOMove(new Vector3(9.23f, 0.5f, 1f), 1.0f).SetEase(Ease.OutBack);

       
    }

    public void Topping1(int item)
    {
        Vector3 spawnPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
        Debug.Log(spawnPos);
        // item is 1-based: item 1 spawns CookieToping[0] at the cursor's world point.
        obj = Instantiate(CookieToping[item-1], spawnPos,Quaternion.identity);
        // The end point is local, so once parented the topping finishes at (0, -1, 0) relative to
        // TopingSet.
        obj.transform.DOLocalMove(new Vector3(0, -1, 0), 0.5f);
        obj.transform.SetParent(GameObject.Find("TopingSet").transform);

        panels = 2;

        GameManager.Instance.maskIsActive = false;
        SoundManager.PlaySfx("Click2");
        NextPanelBtnIn();
    }

    public void Topping2(int item)
    {
        Vector3 spawnPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
        Debug.Log(spawnPos);
        obj = Instantiate(MoonToping[item-1], spawnPos, Quaternion.identity);
        obj.transform.DOLocalMove(new Vector3(0, -1, 0), 0.5f);
        obj.transform.SetParent(GameObject.Find("TopingSet").transform);

        panels = 3;
        SoundManager.PlaySfx("Click2");
        NextPanelBtnIn();

    }

    public void Topping3(int item)
    {
        Vector3 spawnPos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
        Debug.Log(spawnPos);
        obj = Instantiate(TreeToping[item-1], spawnPos, Quaternion.identity);
        // The int overload of Random.Range excludes its maximum, so x ends as -1 or 0.
        obj.transform.DOLocalMove(new Vector3(Random.Range(-1,1) , 1, 0), 0.5f);
        obj.transform.SetParent(GameObject.Find("TopingSet").transform);

        panels = 4;
        SoundManager.PlaySfx("Click2");
        NextPanelBtnIn();
    }

    public void ChangeSelection1(int change)
    {
        GameManager.Instance.maskIsActive = false;
        // The sprite name is built from the choice, so change 3 gives "p3", and the alpha is
        // raised to full so the choice shows.
        GameObject.Find("p1").GetComponent<tk2dSprite>().SetSprite("p"+change);
        GameObject.Find("p1").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);

        panels = 5;

        NextPanelBtnIn();
    }

    public void ChangeSelection2(int change)
    {
        GameManager.Instance.maskIsActive = false;
        GameObject.Find("t1").GetComponent<tk2dSprite>().SetSprite("t" + change);
        GameObject.Find("t1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        panels = 6;

        NextPanelBtnIn();
    }

    private void NextBtnCallBtns()
    {
        for (int i = 0; i < PanelSelect.Length; i++)
        {
            PanelSelect[i].gameObject.SetActive(false);
        }


        StartCoroutine(BtnActive());
    }

    IEnumerator BtnActive()
    {
        // The ad is requested first, then the three Btns appear one second apart, so Btns needs at
        // least three entries; NextBtn slides out after about three seconds.
        AdsHandler.Instance.ShowUnityAd();
        yield return new WaitForSeconds(1.0f);
        Btns[0].SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Btns[1].SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Btns[2].SetActive(true);
        GameObject.Find("NextBtn").transform.DOMove(new Vector3(14f, -1.5f, 1f), 1.0f).SetEase(Ease.OutBack);
    }

    private void EatBtn()
    {
        SoundManager.PlaySfx("Click1");
        GameObject.Find("Cake").AddComponent<EatScript>();
        Btns[0].GetComponent<tk2dButton>().ActionDown = string.Empty;
        // Removing Drag1 and BoxCollider from each placed topping stops further dragging; both
        // removals are deferred, so the index loop reaches every child.
        for (int i = 0; i < GameObject.Find("TopingSet").transform.childCount; i++)
        {
            Destroy(GameObject.Find("TopingSet").transform.GetChild(i).gameObject.GetComponent<Drag1>());
            Destroy(GameObject.Find("TopingSet").transform.GetChild(i).gameObject.GetComponent<BoxCollider>());
        }
    }

    private void HomeBtn()
    {
        // LoadScene finishes on a later frame, so the click sound below is still requested from
        // this scene.
        SceneManager.LoadScene(0);
        SoundManager.PlaySfx("Click1");
    }

    private void Rate()
    {
        // Opens the store page for this app's bundle identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
        SoundManager.PlaySfx("Click1");
    }
}

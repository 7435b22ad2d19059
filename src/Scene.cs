/*
 * Runs one level's scene. On Start it reads the level number from the shared UIGameManager and
 * applies that level's setup, such as halting play behind a thought bubble or adding a one-shot
 * handler to the right button. Scene objects are looked up by name through GetObj in the
 * serialized gameObjects array, and every open, close and fade helper that takes a name goes
 * through it. Play is halted and resumed through UIGameManager.isGameStart, and stopBubble records
 * which bubble halted it so that Close resumes play only for that bubble. Scene19 and Scene19Over
 * chain fades and waits into a win or a loss, and SceneS12 scrolls the background.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Scene : MonoBehaviour
{
    public LevelType levelType;
    /// <summary>
    /// Background whose local Y SceneS12 scrolls; GetBg hands it out.
    /// </summary>
    public GameObject bg;
    /// <summary>
    /// Player objects that HidePlayer deactivates; null entries are skipped.
    /// </summary>
    [SerializeField] private GameObject[] playerArray;
    /// <summary>
    /// Lookup table for GetObj: entries are matched by their GameObject name, and the first match
    /// wins.
    /// </summary>
    public GameObject[] gameObjects;
    /// <summary>
    /// Init fills this with two default positions when the inspector leaves it empty.
    /// </summary>
    public Vector3[] movePos;
    /// <summary>
    /// Counter that Scene19 raises toward 15; level 14 starts it at 100, which fails the num &lt;=
    /// 15 guard in Scene19, so calls there change nothing.
    /// </summary>
    public int num;
    /// <summary>
    /// Background scroll tween from SceneS12; each new one pauses the one stored here before
    /// replacing it.
    /// </summary>
    public Tweener currentTweener1;
    public Tweener currentTweener2;


    private void Start()
    {
        // A level number of 21 is rewritten to 1 first, so that level gets the level-1 setup
        // below.
        if (Singleton<UIGameManager>.Instance.currentLevel == 21)
        {
            Singleton<UIGameManager>.Instance.currentLevel = 1;
        }

        // Levels 1 and 7 halt play and record Think as stopBubble, so closing Think through Close
        // resumes play.
        if (Singleton<UIGameManager>.Instance.currentLevel == 1 || Singleton<UIGameManager>.Instance.currentLevel == 21)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            OpenObj("Think");
            stopBubble = GetObj("Think");
        }

        if (Singleton<UIGameManager>.Instance.currentLevel == 7)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            OpenObj("Think");
            stopBubble = GetObj("Think");
        }

        // Each SceneS method checks the level itself, so only the one matching currentLevel acts.
        // SceneS2 and SceneS18 also need play to be running at this point, or they register no
        // listener.
        SceneS2();
        SceneS3();
        SceneS4();
        SceneS9();
        SceneS11();
        SceneS17();
        SceneS18();
        SceneS8();

        // Level 12 starts halted with no bubble, so Close cannot resume it; SceneS12 is what sets
        // isGameStart back to true.
        if (Singleton<UIGameManager>.Instance.currentLevel == 12)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
        }

        if (Singleton<UIGameManager>.Instance.currentLevel == 14)
        {
            num = 100;
        }
    }


    /// <summary>
    /// Level 8 halts play behind Think2 instead of Think.
    /// </summary>
    private void SceneS8()
    {
        if (Singleton<UIGameManager>.Instance.currentLevel == 8)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            OpenObj("Think2");
            stopBubble = GetObj("Think2");
        }
    }

    /// <summary>
    /// On level 2 the first right-button click halts play and opens Think; the captured isShow flag
    /// makes every later click return at once.
    /// </summary>
    private void SceneS2()
    {
        
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (Singleton<UIGameManager>.Instance.currentLevel == 2)
        {
            bool isShow = false;
            Singleton<UIGameManager>.Instance.rightBtn.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (isShow)
                {
                    return;
                }

                // Think becomes stopBubble only when play was running at the click, so closing it
                // resumes play only in that case.
                if (Singleton<UIGameManager>.Instance.isGameStart)
                {
                    stopBubble = GetObj("Think");
                }
                Singleton<UIGameManager>.Instance.isGameStart = false;
                OpenObj("Think");
                isShow = true;
            });
        }
    }

    /// <summary>
    /// Levels 3, 4, 9 and 11 open Think without halting play or setting stopBubble, so closing it
    /// leaves play as it is.
    /// </summary>
    private void SceneS3()
    {
       
        if (Singleton<UIGameManager>.Instance.currentLevel == 3)
        {
            OpenObj("Think");
        }
    }

    private void SceneS4()
    {
        if (Singleton<UIGameManager>.Instance.currentLevel == 4)
        {
            OpenObj("Think");
        }
    }

    private void SceneS9()
    {
       
        if (Singleton<UIGameManager>.Instance.currentLevel == 9)
        {
            OpenObj("Think");
        }
    }

    private void SceneS11()
    {
        if (Singleton<UIGameManager>.Instance.currentLevel == 11)
        {
            OpenObj("Think");
        }
    }

    /// <summary>
    /// Resumes play and raises the four XiaoHong objects to local Y 396 over 2.5 s each. When a
    /// rise ends, that object's CanvasGroup alpha decides what happens: at alpha 0 nothing follows,
    /// and above 0 the previous background tween is paused and a new 17 s linear move of bg to Y
    /// 2560 starts. Only the tween of the last visible object to finish keeps running.
    /// </summary>
    public void SceneS12()
    {
        Singleton<UIGameManager>.Instance
            .isGameStart = true;
        GetObj("XiaoHong").transform.DOLocalMoveY(396, 2.5f)
            .SetEase(Ease.Linear).OnComplete(() =>
            {
                
                if (GetObj("XiaoHong").GetComponent<CanvasGroup>().alpha>0)
                {
                    if (currentTweener1!=null)
                    {
                        currentTweener1.Pause();
                    }
                    
                    currentTweener1 = bg.transform.DOLocalMoveY(2560, 17f).SetEase(Ease.Linear);
                }
            });
        GetObj("XiaoHong2").transform.DOLocalMoveY(396, 2.5f)
            .SetEase(Ease.Linear).OnComplete(() =>
            {
                
                if (GetObj("XiaoHong2").GetComponent<CanvasGroup>().alpha>0)
                {
                    if (currentTweener1!=null)
                    {
                        currentTweener1.Pause();
                    }
                 
                    currentTweener1 = bg.transform.DOLocalMoveY(2560, 17f).SetEase(Ease.Linear);
                }
            });
        GetObj("XiaoHong3").transform.DOLocalMoveY(396, 2.5f)
            .SetEase(Ease.Linear).OnComplete(() =>
            {
                if (GetObj("XiaoHong3").GetComponent<CanvasGroup>().alpha>0)
                {
                    if (currentTweener1!=null)
                    {
                        currentTweener1.Pause();
                    }
                  
                    currentTweener1 = bg.transform.DOLocalMoveY(2560, 17f).SetEase(Ease.Linear);
                }
            });
        GetObj("XiaoHong4").transform.DOLocalMoveY(396, 2.5f)
            .SetEase(Ease.Linear).OnComplete(() =>
            {
                
                if (GetObj("XiaoHong4").GetComponent<CanvasGroup>().alpha>0)
                {
                    if (currentTweener1!=null)
                    {
                        currentTweener1.Pause();
                    }
      
                    currentTweener1 = bg.transform.DOLocalMoveY(2560, 17f).SetEase(Ease.Linear);
                }
            });
    }

    /// <summary>
    /// On level 17, play halts at once. After 1.5 s, N95 is swapped for N952 and Think3 opens as
    /// stopBubble, so until then no bubble can resume play.
    /// </summary>
    private void SceneS17()
    {
         
        if (Singleton<UIGameManager>.Instance.currentLevel == 17)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            StartCoroutine(Wait(1.5f, () =>
            {
                CloseObj("N95");
                OpenObj("N952");
                OpenObj("Think3");
                stopBubble = GetObj("Think3");
            }));
        }

    }

    /// <summary>
    /// Level 18 uses the same one-shot right-button pattern as level 2, with the same rule for when
    /// Think becomes stopBubble.
    /// </summary>
    private void SceneS18()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (Singleton<UIGameManager>.Instance.currentLevel == 18)
        {
            bool isRight = false;
            Singleton<UIGameManager>.Instance.rightBtn.GetComponent<Button>().onClick.AddListener(() =>
            {
                if (!isRight)
                {
                    if (Singleton<UIGameManager>.Instance.isGameStart)
                    {
                        stopBubble = GetObj("Think");
                    }
                    OpenObj("Think");
                    Singleton<UIGameManager>.Instance.isGameStart = false;
                    isRight = true;
                }
            });
        }
    }

    /// <summary>
    /// Adds one to the counter and shows it as text; for example, num 14 becomes 15 and showText
    /// reads 15/15. Only the call that makes num equal 15 starts the ending. Play halts and Black
    /// fades in over 1 s. Then the small panel closes and XiaoHong and MoGu3 appear. After 1 s
    /// Black fades out and hides, and 3 s later MoGu3 fades out before GameCompelete runs with a 2
    /// s argument.
    /// </summary>
    public void Scene19()
    {
        if (num<=15)
        {
            num++;
            showText.text = num + "/15";
            if (num==15)
            {
                Singleton<UIGameManager>.Instance.isGameStart = false;
                FadeOpen(GetObj("Black"),()=>
                {
                    Singleton<UIGameManager>.Instance.CloseImage(GetObj("LittlePanel").GetComponent<CanvasGroup>());
                    OpenObj("XiaoHong");
                    OpenObj("MoGu3");
                    StartCoroutine(Wait(1f, () =>
                    {
                        FadeClose(GetObj("Black"),()=>
                        {
                            StartCoroutine(Wait(3f, () =>
                            {
                                FadeClose(GetObj("MoGu3"), () =>
                                {
                                    Singleton<UIGameManager>.Instance.GameCompelete(null, 2f);
                                });
                            }));
                        },1,true);
                    }));
                },1);
                
            }
        }
    }

    /// <summary>
    /// Losing ending: halts play, fades Black in over 1 s, and after 2 s closes the small panel and
    /// opens XiaoHongMoGu. It then fades Black out and calls GameOver when that fade ends. The 2 s
    /// wait outlasts the 1 s fade, so the swap happens behind Black.
    /// </summary>
    public void Scene19Over()
    {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        FadeOpen(GetObj("Black"),null,1);
        StartCoroutine(Wait(2f, () =>
        {
            Singleton<UIGameManager>.Instance.CloseImage(GetObj("LittlePanel").GetComponent<CanvasGroup>());
            OpenObj("XiaoHongMoGu");
            FadeClose(GetObj("Black"), () =>
            {
                Singleton<UIGameManager>.Instance.GameOver(null, 2f);
            },1,true);
        }));
    }


    /// <summary>
    /// Fills movePos with the origin and (-1440, 0, 0) only when it has no entries; a filled array
    /// is left as it is.
    /// </summary>
    public void Init()
    {
        if (movePos.Length==0)
        {
            movePos=new Vector3[2];
            movePos[0] = new Vector3(0,0,0);
            movePos[1] = new Vector3(-1440,0,0);
        }
    }

    public GameObject GetBg()
    {
        return bg;
    }

    /// <summary>
    /// The thought bubble that this scene opened as it stopped play.
    /// </summary>
    GameObject stopBubble;

    /// <summary>
    /// Closes a thought bubble; only the one that this scene opened as it stopped play resumes play,
    /// so one shown during play or during an ending leaves play as it is.
    /// </summary>
    public void Close(GameObject gameObj)
    {
        gameObj.SetActive(false);
        if (gameObj == stopBubble)
        {
            Singleton<UIGameManager>.Instance.isGameStart = true;
        }
    }

    /// <summary>
    /// Deactivates every non-null, active player object; an empty array returns at once.
    /// </summary>
    public void HidePlayer()
    {
        if (playerArray.Length==0)
        {
            return;
        }

        foreach (var player in playerArray)
        {
            if (player!=null&&player.activeSelf)
            {
                player.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Linear search over gameObjects that returns the first non-null entry with this name, or
    /// null. OpenObj and CloseObj use the result directly, so a name that is not present makes them
    /// throw.
    /// </summary>
    public GameObject GetObj(string name)
    {
        
        foreach (GameObject gameObj in gameObjects)
        {
            if (gameObj!=null)
            {
                if (gameObj.name == name)
                {
                    return gameObj;
                }
            }
             
        }

        return null;
    }
    
    public void  CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }
    
    public void  OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }
    
    public void  OpenObj(GameObject obj)
    {
        obj.SetActive(true);
    }

    /// <summary>
    /// Coroutine helper that runs action after timer seconds of scaled time; a null action just
    /// ends the wait.
    /// </summary>
    IEnumerator Wait(float timer,System.Action action)
    {
        yield return new WaitForSeconds(timer);
        action?.Invoke();
    }

    /// <summary>
    /// When this scene is destroyed, pauses the second music track if the sound manager still
    /// exists and that track is playing.
    /// </summary>
    void OnDestroy()
    {
        if (Singleton<SoundManager>.Instance!=null)
        {
            if (Singleton<SoundManager>.Instance.bgm2.isPlaying)
            {
                Singleton<SoundManager>.Instance.bgm2.Pause();
            }
        }
       
    }

    public Coroutine fanCoroutine;

    /// <summary>
    /// Fades a named Image in to the alpha it has now. The alpha is read first, then the whole
    /// color is replaced with Constant.alpha and the object is activated. The Image then fades back
    /// to the stored alpha over timer seconds, and action runs when the fade ends.
    /// </summary>
    public void FadeOpen(string name, System.Action action = null, float timer = 1)
    {
        var targetAlpha = GetObj(name).GetComponent<Image>().color.a;

        //设置初始的透明度
        GetObj(name).GetComponent<Image>().color = Constant.alpha;
        OpenObj(name);

        GetObj(name).GetComponent<Image>().DOFade(targetAlpha, timer).OnComplete(() => { action?.Invoke(); });
    }

    /// <summary>
    /// CanvasGroup version. A CanvasGroup is added when missing, and a new one starts at alpha 1.
    /// The current alpha is stored and set to 0, the object is activated and faded back, so alpha 1
    /// goes from 0 to 1 over timer seconds. An object already at alpha 0 stays invisible.
    /// </summary>
    public void FadeOpen(GameObject obj, System.Action action = null, float timer = 1)
    {
        if (obj.GetComponent<CanvasGroup>()==null)
        {
            obj.AddComponent<CanvasGroup>();
        }
        
        var targetAlpha = obj.GetComponent<CanvasGroup>().alpha;
        obj.GetComponent<CanvasGroup>().alpha=0;
        obj.SetActive(true);
        obj.GetComponent<CanvasGroup>().DOFade(targetAlpha, timer).OnComplete(() => { action?.Invoke(); });
    }

    /// <summary>
    /// Fades a named Image to alpha 0 over timer seconds, then runs action and, when isHide is set,
    /// deactivates the object. A null or empty name skips everything, including action.
    /// </summary>
    public void FadeClose(string name, System.Action action = null, float timer = 1, bool isHide = true)
    {
        if (!string.IsNullOrEmpty(name))
        {
            GetObj(name).GetComponent<Image>().DOFade(0, timer).OnComplete(() =>
            {
                print(32111);
                action?.Invoke();

                if (isHide)
                {
                    CloseObj(name);
                }
            });
        }
    }

    /// <summary>
    /// Same as the named version, but on a CanvasGroup that is added when missing; action runs
    /// before the object is hidden, so the object is still active when action runs.
    /// </summary>
    public void FadeClose(GameObject obj, System.Action action = null, float timer = 1, bool isHide = true)
    {
        if (obj.GetComponent<CanvasGroup>()==null)
        {
            obj.AddComponent<CanvasGroup>();
        }
        obj.GetComponent<CanvasGroup>().DOFade(0, timer).OnComplete(() =>
        {
            action?.Invoke();
            if (isHide)
            {
                obj.SetActive(false);
            }
        });
    }
    
    /// <summary>
    /// Label that Scene19 writes the counter into.
    /// </summary>
    public Text showText;
}

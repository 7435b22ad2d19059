/*
 * Before the first scene loads, this switches to the "Init" scene whenever the game starts in any
 * other scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Helper {
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void LoadScene()
    {
       if(SceneManager.GetActiveScene().name!="Init")
            SceneManager.LoadScene("Init");
    }
}

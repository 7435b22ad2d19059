/*
 * Drives a left-right mini game: held on-screen buttons set direction flags that Update turns into
 * movement within x bounds. Two coroutines spawn projectiles every 0.3 seconds and enemies every
 * second until scene.num reaches 15 or the game stops, then the leftover enemies are destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    bool isLeft;
    bool isRight;

    public GameObject buttle;
    public GameObject enemy;
    public Transform enemySapwnPos;
    public Transform ButtleSapwnPos;

    float speed = 5;
    List<GameObject> gameObjects = new List<GameObject>();
    private void Start()
    {
        SpawnButtle();
    }

    private void SpawnButtle()
    {
        StartCoroutine(SpawnButtle2());
        StartCoroutine(SpawnEnemy());
    }

    IEnumerator SpawnButtle2()
    {
        // The condition is checked before the wait, so one more spawn can still follow if the game
        // stops during those 0.3 seconds.
        while (Singleton<UIGameManager>.Instance.scene.num < 15
        && Singleton<UIGameManager>.Instance.isGameStart)
        {
            yield return new WaitForSeconds(0.3f);
            Instantiate(buttle, enemySapwnPos.parent)
            .transform.position = ButtleSapwnPos.position;
        }
    }

    IEnumerator SpawnEnemy()
    {
        while (Singleton<UIGameManager>.Instance.scene.num < 15 
            && Singleton<UIGameManager>.Instance.isGameStart)
        {
            yield return new WaitForSeconds(1f);
            var enemyobj = Instantiate(enemy, enemySapwnPos)
            .transform;
            gameObjects.Add(enemyobj.gameObject);
            // Random.Range with int arguments excludes the maximum, so x is an integer from -280
            // to 309, local to enemySapwnPos.
            enemyobj.localPosition =
            new Vector3(Random.Range(-280, 310),0);
        }

        // Enemies already destroyed compare equal to null through Unity's equality, so only living
        // ones are destroyed here.
        for (int i = 0; i < gameObjects.Count; i++)
        {
            if (gameObjects[i] != null)
                Destroy(gameObjects[i]);
        }
        
    }

    void Update()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart) return;
        // Left takes priority when both flags are set; movement stops at local x -412 and 227, and
        // at speed 5 a 0.1 second frame moves 0.5 units.
        if (isLeft && transform.localPosition.x>-412)
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
        }
        else if(isRight && transform.localPosition.x < 227)
        {
            transform.Translate(Vector3.right * speed * Time.deltaTime);
        }
    }

    public void OnPointerDown(string Name)
    {
        // Any name other than Left counts as the right button.
        if (Name.Equals("Left"))
            isLeft = true;
        else
            isRight = true;
    }

    public void OnPointerUp(string Name)
    {
        if (Name.Equals("Left"))
            isLeft = false;
        else
            isRight = false;
    }
}

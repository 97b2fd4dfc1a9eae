/*
 * Arena mode of GameController that spawns one enemy per wave step. A step happens on every kill,
 * or after nextWaveDelay seconds of unscaled time in the InGame state. NextWave advances
 * currentWave, and SpawnEnemys instantiates the Resources prefab "Enemy" at a random spawn point
 * with that wave's stats and weapons. ArenaUI on the same object shows the kill count, whose group
 * fades in after startDelay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Arena : GameController {

    public List<Transform> spawnPoints = new List<Transform>();
    public List<Wave> waves = new List<Wave>();
    public int currentWave = 0;
    public int killedEnemys = 0;

    public float nextWaveDelay = 30f;
    private float nextWaveTimer = 0f;

    private ArenaUI arenaUI;

    void Start()
    {
        arenaUI = GetComponent<ArenaUI>();
    }

    public override void GameStarted()
    {
        StartCoroutine(IGameStarter());
        base.GameStarted();
    }

    IEnumerator IGameStarter()
    {
        yield return new WaitForSeconds(startDelay);
        for (float i = 0; i < 1; i += 0.01f)
        {
            arenaUI.killsGroup.alpha = i;
            yield return new WaitForFixedUpdate();
        }
    }

    public void FixedUpdate()
    {
        if (currentState == GameState.InGame)
        {
            // Unscaled time keeps the wave timer at real speed whatever Time.timeScale is.
            nextWaveTimer += Time.fixedUnscaledDeltaTime;
        }
        if (nextWaveTimer >= nextWaveDelay)
        {
            nextWaveTimer = 0;
            NextWave();
        }
    }

    public override void EnemyKilled()
    {
        // A kill resets the timer as well, so the next timed wave is again a full nextWaveDelay
        // away.
        nextWaveTimer = 0;
        NextWave();
        killedEnemys++;
        arenaUI.NewKill();
    }

    public void NextWave()
    {
        // Starting at 0, the first step already uses wave 1, so wave 0 is reached only through the
        // random pick below. With 5 waves, a step from index 4 gives 5, which becomes a random
        // index from 0 to 4, since the int Random.Range excludes its upper bound.
        currentWave++;
        if (currentWave >= waves.Count)
        {
            currentWave = Random.Range(0, waves.Count);
        }

        SpawnEnemys();
        RetargetCamera();
    }

    public void SpawnEnemys()
    {
        GameObject newEnemy = (GameObject)GameObject.Instantiate(Resources.Load("Enemy"));
        newEnemy.transform.position = spawnPoints[Random.Range(0, spawnPoints.Count)].position;

        CharacterParams enemyCP = newEnemy.GetComponent<CharacterParams>();

        enemyCP.health = waves[currentWave].health;
        enemyCP.maxHealth = waves[currentWave].health;
        enemyCP.movementSpeed = waves[currentWave].speed;

        enemyCP.randomize = waves[currentWave].randomizeSize;
        enemyCP.randomizePower = waves[currentWave].randomizePower;

        enemyCP.handLength = waves[currentWave].handLength;
        enemyCP.handSize = waves[currentWave].handSize;

        enemyCP.legsLength = waves[currentWave].legsLength;
        enemyCP.legsSize = waves[currentWave].legsSize;

        enemyCP.bodySize = waves[currentWave].bodySize;
        enemyCP.bodyLength = waves[currentWave].bodyLength;

        enemyCP.headSize = waves[currentWave].headSize;

        CharacterWeapons eW = newEnemy.GetComponent<CharacterWeapons>();
        eW.rightHand = waves[currentWave].rightHandWeapon;
        eW.leftHand = waves[currentWave].leftHandWeapon;

    }

}

/*
 * Each enemy registers itself in VariableManger.enemies on Start, and Update starts one Shoot
 * coroutine the first time the Player-tagged object comes within range. Damage counts a kill in
 * VariableManger.killedEnemies and destroys the enemy once health reaches zero; LevelManager
 * compares that count with the registered enemies.
 */
using System.Collections;
using UnityEngine;

// An enemy that shoots the player while the player is in range
public class Enemy : MonoBehaviour
{
    public float health = 100f;
    public float range = 10f;

    private bool shooting;

    void Start()
    {
        VariableManger.enemies.Add(this);
    }

    void Update()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (!shooting && player != null && Vector3.Distance(transform.position, player.transform.position) <= range)
        {
            // Set before the coroutine starts, so later frames never start a second one.
            shooting = true;
            StartCoroutine(Shoot(player.GetComponent<PlayerEvent>()));
        }
    }

    // Wait the difficulty's delay, then shoot the player in range every second
    IEnumerator Shoot(PlayerEvent player)
    {
        yield return new WaitForSeconds(VariableManger.enemyShootDelay);
        while (true)
        {
            if (!LevelManager.gameIsPaused && Vector3.Distance(transform.position, player.transform.position) <= range)
            {
                VariableManger.playerKiller = gameObject;
                player.DamagePlayer(VariableManger.enemyDamage);
            }
            yield return new WaitForSeconds(1f);
        }
    }

    public void Damage(float damage)
    {
        health -= damage;
        if (health <= 0f)
        {
            VariableManger.killedEnemies++;
            Destroy(gameObject);
        }
    }

    public void Idle()
    {
        // The shooting flag stays true, so Update does not start the coroutine again afterwards.
        StopAllCoroutines();
    }
}

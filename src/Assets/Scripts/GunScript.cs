/*
 * Each gun loads its reserve and chamber counts from PlayerPrefs under its object name on Start
 * and writes them back in OnDestroy, so a gun that is destroyed and later instantiated again
 * resumes its counts. Update does nothing while paused; otherwise it fires, reloads with R and
 * starts a melee on V.
 */
using System.Collections;
using UnityEngine;

// A gun: shoots, reloads and melee attacks; PlayerPrefs keep its bullets
public class GunScript : MonoBehaviour
{
    public static bool isMeleeAttacking;
    public GunStyles currentStyle;
    public float bulletsIHave;
    public float bulletsInTheGun;
    public float amountOfBulletsPerLoad = 20f;

    void Start()
    {
        bulletsIHave = PlayerPrefs.GetFloat(name);
        bulletsInTheGun = PlayerPrefs.GetFloat(name + "_inFiringChamber");
    }

    void Update()
    {
        if (LevelManager.gameIsPaused)
            return;

        bool shooting = currentStyle == GunStyles.automatic ? Input.GetMouseButton(0) : Input.GetMouseButtonDown(0);
        if (shooting && bulletsInTheGun > 0)
        {
            // A bullet is spent on every shot, hit or miss; the ray starts at the main camera, not
            // at the gun.
            bulletsInTheGun--;
            if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out RaycastHit hit) && hit.collider.GetComponent<Enemy>() != null)
            {
                hit.collider.GetComponent<Enemy>().Damage(VariableManger.playerDamage);
            }
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            // Takes what fills the chamber, capped by the reserve: 40 in reserve and 5 loaded
            // gives min(40, 15) = 15, leaving 25 and 20.
            float bullets = System.Math.Min(bulletsIHave, amountOfBulletsPerLoad - bulletsInTheGun);
            bulletsIHave -= bullets;
            bulletsInTheGun += bullets;
        }

        if (Input.GetKeyDown(KeyCode.V))
        {
            StartCoroutine(MeleeAttack());
        }
    }

    // Melee attack for half a second
    IEnumerator MeleeAttack()
    {
        isMeleeAttacking = true;
        GetComponent<Animator>().SetTrigger("meleeAttack");
        yield return new WaitForSeconds(0.5f);
        isMeleeAttacking = false;
    }

    // Keep the bullets while the gun is put away
    void OnDestroy()
    {
        PlayerPrefs.SetFloat(name, bulletsIHave);
        PlayerPrefs.SetFloat(name + "_inFiringChamber", bulletsInTheGun);
    }
}

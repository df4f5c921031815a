using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Controls the player. This class works with GunInventory
public class PlayerEvent : MonoBehaviour
{

    void Start()
    {
        health = 100f;
        gunInventory = GetComponent<GunInventory>();
    }

    void Update()
    {
        // Looked up again every frame so it follows whichever gun is current; an object tagged
        // Weapon must exist with an Animator in its children.
        gunAnimator = GameObject.FindGameObjectWithTag("Weapon").GetComponentInChildren<Animator>();

        Debug.Log("Player health is " + health);
        Debug.Log("Gun animator is in transition? " + gunAnimator.IsInTransition(0).ToString());

        // Update player health variable
        VariableManger.playerCurrentHealth = health;

        // If grenade button pressed and player has availble grenades
        if (Input.GetKeyDown(KeyCode.G) && VariableManger.grenadesPlayerHas != 0)
        {
            StartCoroutine(ThrowGrenade()); // Start throw coroutine
        }

        // Damage is chosen by the gun's clone name; any other gun leaves playerDamage at its last
        // value.
        if(gunInventory.currentGun.name == "NewGun_semi(Clone)")
            VariableManger.playerDamage = 100;
        else if (gunInventory.currentGun.name == "NewGun_auto(Clone)")
            VariableManger.playerDamage = 50;

        // Unity's null check is also true for destroyed objects, so the prompt clears once a
        // picked-up item is gone.
        if (other == null || other.gameObject == null)
        {
            pickupAlertText.text = "";
        }

        //Case where the player is dead
        if (health <= 0)
        {
            // Keeps health above zero so 1 / health below stays finite this frame, giving an alpha
            // of 2 instead of infinity.
            health = 0.5f;
            Die();
        }

        //if game is not paused, play breathing sounds
        if (!LevelManager.gameIsPaused)
        {
            // Regeneration only runs at 65 or below and only while unpaused.
            if (health <= 65f)
            {
                RestoreHealth();
            }
            if(health <= 55f)
            {
                // Swaps only while normal breathing is playing, so the swap happens once per drop
                // below 55.
                if (!injuredAudio.isPlaying && normalBreathing.isPlaying)
                {
                    injuredAudio.Play();
                    normalBreathing.Stop();
                }
            }
            else //Case where health is full
            {
                if (!normalBreathing.isPlaying)
                {
                    normalBreathing.Play();
                    injuredAudio.Pause();
                }
            }
        }
        else //Case when game is paused
        {
            injuredAudio.Pause();
            normalBreathing.Pause();
        }

        // Alpha is 1 / health: 100 gives 0.01, 50 gives 0.02, and it reaches 1 only at health 1 or
        // below.
        injuryPanel.color = new Color(injuryPanel.color.r, injuryPanel.color.g, injuryPanel.color.b, 1 / health); //Change the injury panel glow
    }

    void RestoreHealth()
    {
        // Health stays put for 6 seconds, then rises by about 1 per second; at 60 or above the 6
        // second wait starts again. From 30, that is 6 seconds plus about 30 more.
        timer -= Time.deltaTime;
        if(timer <= 0f)
        {
            health += Time.deltaTime;
            if(health >= 60f)
            {
                if (timer <= 0f)
                {
                    timer = 6f;
                }
                else
                {
                    return;
                }
            }
        }
    }

    /// <summary>
    /// The collider is kept so Update can clear the prompt once the object is gone.
    /// </summary>
    void OnTriggerEnter(Collider _other)
    {
        other = _other;
        CheckIfThereArePickups();
    }
    /// <summary>
    /// Runs every physics step while inside the trigger, so an E press is still seen while standing
    /// on a pickup.
    /// </summary>
    void OnTriggerStay(Collider _other)
    {
        other = _other;
        CheckIfThereArePickups();
    }
    /// <summary>
    /// The parameter hides the stored field, which is left as it was.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if(other.tag.Contains("Pickup"))
        {
            pickupAlertText.text = "";
        }
    }

    // Check if collider hit is a pickup of some kind
    void CheckIfThereArePickups()
    {
        // If grenade pickup
        if (other.tag == "GrenadePickup")
        {
            pickupAlertText.text = "Press E to pickup grenades";
            if (Input.GetKeyDown(KeyCode.E)) // Pick up grenade button press
            {
                VariableManger.grenadesPlayerHas += 2; // Increase available grenades number
                Destroy(other.gameObject); // Destroy the pickup
                pickupAlertText.text = "";
            }
        }

        if (other.tag == "RiflePickup")
        {
            pickupAlertText.text = "Press E to pickup rifle";
            // A rifle already owned is not added again, and that pickup stays in the scene.
            if (Input.GetKeyDown(KeyCode.E) && !gunInventory.gunsIHave.Contains("NewGun_semi")) // Pick up rifle button press
            {
                gunInventory.gunsIHave.Add("NewGun_semi"); // Add gun to player inventory
                gunInventory.UpdateIconsStartCorutine(); // Update icons
                PlayerPrefs.SetFloat("NewGun_semi(Clone)_inFiringChamber", 20f);
                Destroy(other.gameObject); // Destroy the pickup
                pickupAlertText.text = "";
            }
        }

        if (other.tag == "AmmoPickup")
        {
            pickupAlertText.text = "Press E to pickup ammunition";
            if (Input.GetKeyDown(KeyCode.E)) // Pick up ammo box button press
            {
                // Ammo goes to whichever gun is currently held.
                gunInventory.currentGun.GetComponent<GunScript>().bulletsIHave += 5;
                Destroy(other.gameObject); // Destroy the pickup
                pickupAlertText.text = "";
            }
        }

        if(other.tag == "Dummie")
        {
            // While a melee attack is active, each trigger call deals 100 damage to the dummy.
            if(GunScript.isMeleeAttacking)
            other.GetComponent<Enemy>().Damage(100f);
            return;
        }
        return;
    }

    // Instantiate grenade on the screen
    IEnumerator ThrowGrenade()
    {
        // The grenade is spent before the wait, so a second G press cannot throw the same grenade.
        VariableManger.grenadesPlayerHas--;
        // Arguments for instantiating the grenade in front of the player camera
        Vector3 frontPoint = Camera.main.ScreenToWorldPoint(new Vector3(Camera.main.scaledPixelWidth, Camera.main.scaledPixelHeight, 0.3f));
        // Holds the gun in its weapon-change state for the 0.7 second wind-up and 0.2 seconds
        // after the throw.
        gunAnimator.SetBool("changingWeapon", true);
        yield return new WaitForSeconds(0.7f);
        // Spawns at the top-right screen corner, 0.3 units in front of the camera, taken before
        // the wait.
        GameObject newGrenade = Instantiate(grenadePrefab, frontPoint, grenadePrefab.transform.rotation);
        newGrenade.GetComponent<Rigidbody>().AddForce(Camera.main.transform.forward * 300f);
        // Only the newest grenade is kept here; each throw replaces the last one.
        VariableManger.activeGrenade = true;
        VariableManger.activeGrenadeObject = newGrenade;

        yield return new WaitForSeconds(0.2f);
        gunAnimator.SetBool("changingWeapon", false);
        gunAnimator.SetTrigger("Reset");
    }

    // Damage player method
    public void DamagePlayer(int damage)
    {
        health -= damage;
    }

    // Player died
    public void Die()
    {
        // Setup Death View
        deathPanel.SetActive(true); // Show the death panel
        // Unparented so the death camera survives the Destroy of the player below; playerKiller
        // must be set.
        deathCam.transform.SetParent(null);
        deathCam.gameObject.transform.LookAt(VariableManger.playerKiller.transform);
        deathCam.gameObject.SetActive(true);
        GetComponent<GunInventory>().DeadMethod();


        // Confine the cursor and show it
        Cursor.lockState = CursorLockMode.Confined;
        Cursor.visible = true;

        // Destroy all player Components
        Destroy(gameObject);
    }


    /// <summary>
    /// Also runs on scene unload, so the killer is set idle then too.
    /// </summary>
    private void OnDestroy()
    {
        //Make sure that when he dies it stops shooting
        if (VariableManger.playerKiller != null)
            VariableManger.playerKiller.GetComponent<Enemy>().Idle();
    }

    //Variables
    public float health = 100f;
    public GameObject deathPanel;
    public GameObject grenadePrefab;
    public Animator gunAnimator;
    public AudioSource injuredAudio;
    public AudioSource normalBreathing;
    public AudioSource walkSound;
    public AudioSource runSound;
    public Image injuryPanel;
    public Camera deathCam;
    public Text pickupAlertText;

    private GunInventory gunInventory;
    /// <summary>
    /// Seconds before health starts to regenerate.
    /// </summary>
    private float timer = 6f;
    private Collider other;
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Holds the player's guns and their icons. This class works with PlayerEvent
public class GunInventory : MonoBehaviour
{
    public GameObject currentGun;
    public List<string> gunsIHave = new List<string>();
    public Image[] gunIcons;
    public MenuStyle menuStyle;

    void Start()
    {
        // Needs at least one entry in gunsIHave, with a prefab of that name in Resources.
        TakeOutGun(0);
        UpdateIconsStartCorutine();
    }

    void Update()
    {
        for (int i = 0; i < gunsIHave.Count; i++)
        {
            // Slot i answers to Alpha1 + i. Instantiate names the gun in hand "name(Clone)", so
            // pressing its own key does not swap it out and in again.
            if (Input.GetKeyDown(KeyCode.Alpha1 + i) && currentGun.name != gunsIHave[i] + "(Clone)")
            {
                TakeOutGun(i);
            }
        }
    }

    // Put the gun in hand away and take out gun i
    void TakeOutGun(int i)
    {
        // Destroying the gun runs its GunScript.OnDestroy, which saves its bullets for the next
        // time it is taken out.
        Destroy(currentGun);
        currentGun = Instantiate(Resources.Load<GameObject>(gunsIHave[i]), transform.position, transform.rotation);
    }

    public void UpdateIconsStartCorutine()
    {
        StartCoroutine(UpdateIcons());
    }

    // Show the icon of each gun the player has, in a row or a column
    IEnumerator UpdateIcons()
    {
        for (int i = 0; i < gunIcons.Length; i++)
        {
            // Icons past the number of guns are hidden, so gunIcons may be longer than gunsIHave.
            gunIcons[i].gameObject.SetActive(i < gunsIHave.Count);
            // Icons sit 100 apart: icon 1 is at (100, 0, 0) in a row or (0, -100, 0) in a column.
            gunIcons[i].rectTransform.position = menuStyle == MenuStyle.horizontal ? new Vector3(i * 100f, 0f, 0f) : new Vector3(0f, i * -100f, 0f);
        }
        yield return null;
    }

    public void DeadMethod()
    {
        Destroy(currentGun);
        Destroy(this);
    }
}

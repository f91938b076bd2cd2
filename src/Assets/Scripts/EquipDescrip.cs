/*
 * Each public method makes this object the one open panel for a single slot that the hero's
 * HeroStats tracks, such as a weapon, rune, helmet, armor or boots slot, or the item, enemy,
 * rune-upgrade or rune-creation panel. Every call hides the panel stored in that slot, stores this
 * gameObject in its place and then activates it. The slot fields live on HeroStats, so they are
 * shared by every EquipDescrip that points at the same hero. The rune-upgrade and rune-creation
 * methods also refresh a component on this object before showing it.
 */
using UnityEngine;

public class EquipDescrip : MonoBehaviour
{
    /// <summary>
    /// Every method reads HeroStats from this object, so it must be assigned and must carry that
    /// component, or the call throws before anything changes.
    /// </summary>
    public GameObject hero;

    

    public void EQUIPCHOSE_1()
    {
        // The old panel has to be hidden before the field is overwritten, or its reference would
        // be lost and it would stay visible. If the stored panel is this object, it is switched
        // off here and back on at the last step.
        if (hero.GetComponent<HeroStats>().openWeapon_1 != null)
            hero.GetComponent<HeroStats>().openWeapon_1.SetActive(false);
        hero.GetComponent<HeroStats>().openWeapon_1 = gameObject;
        gameObject.SetActive(true);
    }

    public void EQUIPCHOSE_2()
    {
        // The _2 slots use their own fields, so a _1 panel and a _2 panel of the same kind can be
        // open at the same time.
        if (hero.GetComponent<HeroStats>().openWeapon_2 != null)
            hero.GetComponent<HeroStats>().openWeapon_2.SetActive(false);
        hero.GetComponent<HeroStats>().openWeapon_2 = gameObject;
        gameObject.SetActive(true);
    }

    public void RUNECHOSE_1()
    {
        if (hero.GetComponent<HeroStats>().openRune_1 != null)
            hero.GetComponent<HeroStats>().openRune_1.SetActive(false);
        hero.GetComponent<HeroStats>().openRune_1 = gameObject;
        gameObject.SetActive(true);
    }

    public void RUNECHOSE_2()
    {
        if (hero.GetComponent<HeroStats>().openRune_2 != null)
            hero.GetComponent<HeroStats>().openRune_2.SetActive(false);
        hero.GetComponent<HeroStats>().openRune_2 = gameObject;
        gameObject.SetActive(true);
    }

    public void HELMETCHOSE_1()
    {
        if (hero.GetComponent<HeroStats>().openHelmet_1 != null)
            hero.GetComponent<HeroStats>().openHelmet_1.SetActive(false);
        hero.GetComponent<HeroStats>().openHelmet_1 = gameObject;
        gameObject.SetActive(true);
    }

    public void HELMETCHOSE_2()
    {
        if (hero.GetComponent<HeroStats>().openHelmet_2 != null)
            hero.GetComponent<HeroStats>().openHelmet_2.SetActive(false);
        hero.GetComponent<HeroStats>().openHelmet_2 = gameObject;
        gameObject.SetActive(true);
    }

    public void ARMORCHOSE_1()
    {
        if (hero.GetComponent<HeroStats>().openArmor_1 != null)
            hero.GetComponent<HeroStats>().openArmor_1.SetActive(false);
        hero.GetComponent<HeroStats>().openArmor_1 = gameObject;
        gameObject.SetActive(true);
    }

    public void ARMORCHOSE_2()
    {
        if (hero.GetComponent<HeroStats>().openArmor_2 != null)
            hero.GetComponent<HeroStats>().openArmor_2.SetActive(false);
        hero.GetComponent<HeroStats>().openArmor_2 = gameObject;
        gameObject.SetActive(true);
    }

    public void BOOTSCHOSE_1()
    {
        if (hero.GetComponent<HeroStats>().openBoots_1 != null)
            hero.GetComponent<HeroStats>().openBoots_1.SetActive(false);
        hero.GetComponent<HeroStats>().openBoots_1 = gameObject;
        gameObject.SetActive(true);
    }

    public void BOOTSCHOSE_2()
    {
        if (hero.GetComponent<HeroStats>().openBoots_2 != null)
            hero.GetComponent<HeroStats>().openBoots_2.SetActive(false);
        hero.GetComponent<HeroStats>().openBoots_2 = gameObject;
        gameObject.SetActive(true);
    }

    

  

    public void ITEMDESCRIP()
    {
       
        // The general item panel follows the same hide, store and show order, using the OpenItems
        // field.
        if (hero.GetComponent<HeroStats>().OpenItems != null)
            hero.GetComponent<HeroStats>().OpenItems.SetActive(false);
        hero.GetComponent<HeroStats>().OpenItems = gameObject;
        gameObject.SetActive(true);
    }
    

    public void ENEMYDESCRIP()
    {

        // The enemy panel uses its own openEnemy field, so it does not close any equipment or item
        // panel.
        if (hero.GetComponent<HeroStats>().openEnemy != null)
            hero.GetComponent<HeroStats>().openEnemy.SetActive(false);
        hero.GetComponent<HeroStats>().openEnemy = gameObject;
        gameObject.SetActive(true);
    }
    public void UPGRUNESDESCRIP()
    {

        if (hero.GetComponent<HeroStats>().openUpgRunes != null)
            hero.GetComponent<HeroStats>().openUpgRunes.SetActive(false);
        // UpgRune.upd() runs before this object is stored and shown. If that component is missing,
        // the call throws after the previous panel has already been hidden.
        GetComponent<UpgRune>().upd();
        hero.GetComponent<HeroStats>().openUpgRunes = gameObject;
        gameObject.SetActive(true);
    }
    public void CREATERUNESDESCRIP()
    {

        if (hero.GetComponent<HeroStats>().openCreateRunes != null)
            hero.GetComponent<HeroStats>().openCreateRunes.SetActive(false);
        // This works like the upgrade panel but refreshes createScript instead.
        GetComponent<createScript>().upd();
        hero.GetComponent<HeroStats>().openCreateRunes = gameObject;
        gameObject.SetActive(true);
    }
}

/*
 * Drives two status widgets over the hero: a debuff bar for frozen, poison, bleeding, burning and
 * immunity, and a buff bar for three buff kinds. Each activate method shows its widget, refills it
 * to full, sets its colors, and writes the label both on the widget and in a second text. Russian
 * labels are used when the system language is Russian, Ukrainian or Belarusian, English otherwise.
 * All debuff methods share one bar, so the latest call replaces whatever status was shown. Update
 * keeps that bar above the hero using the HeroStats cached in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusBarScript : MonoBehaviour
{

    public GameObject barObject;
    public Image barDuration;
    public Text textObject;
    public Text textInItems;
    public GameObject buffObject;
    public Image buffDuration;
    public Text buffTextObject;
    public Text buffTextInItems;

    public Color damageColor;
    public Color damageColorDuration;
    public Color armorColor;
    public Color armorColorDuration;
    public Color iceColor;
    public Color iceColorDuration;
    public GameObject iceDestroyEffect;
    public Transform iceDestroySpawn;
    public Color poisonColor;
    public Color poisonColorDuration;
    public Color bleedingColor;
    public Color bleedingColorDuration;
    public Color flameColor;
    public Color flameColorDuration;
    public Color ImmunColor;
    public Color ImmunColorDuration;
    [Header("ЦВЕТА ЭФФЕКТОВ УРОНА")]
    public Color FireColor;
    public Color LightningColor;
    public Color BloodColor;
    public Color LaserColor;

    private HeroStats HS;

    void Start()
    {
        // HeroStats must be on the same GameObject, since Update dereferences it every frame while
        // the bar is active.
        HS = GetComponent<HeroStats>();
    }

    void Update()
    {
        if (barObject.activeSelf)
        {
            // Follows the hero's center point with a fixed 6-unit vertical offset; only the debuff
            // bar is repositioned, buffObject is not.
            barObject.transform.position = new Vector2(HS.centerHero.position.x, HS.centerHero.position.y + 6);
        }
    }

    /// <summary>
    /// numb picks the buff: 1 is stamina, 2 is damage, 3 is armor. Any other value still shows the
    /// bar refilled to full but keeps the previous colors and labels.
    /// </summary>
    public void buffSmnActive(int numb)
    {
        buffObject.SetActive(true);
        buffDuration.fillAmount = 1;
        if (numb == 1)
        {
            // Buff 1 reuses the poison colors rather than its own pair, so changing poisonColor
            // also changes this buff's look.
            buffObject.GetComponent<Image>().color = poisonColor;
            buffDuration.color = poisonColorDuration;
        }
        if(numb == 2)
        {
            buffObject.GetComponent<Image>().color = damageColor;
            buffDuration.color = damageColorDuration;
        }
        if (numb == 3)
        {
            buffObject.GetComponent<Image>().color = armorColor;
            buffDuration.color = armorColorDuration;
        }





        // Colors and labels are chosen in separate passes, so a new buff kind needs a branch in
        // the color block and in both language blocks.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            if (numb == 1)
            {
                buffTextObject.text = "Выносливость";
                buffTextInItems.text = "Выносливость";
            }
            if (numb == 2)
            {
                buffTextObject.text = "Атака/Сила рун";
                buffTextInItems.text = "Атака/Сила рун";
            }
            if (numb == 3)
            {
                buffTextObject.text = "Защита";
                buffTextInItems.text = "Защита";
            }
        }
        else
        {
            if (numb == 1)
            {
                buffTextObject.text = "Stamina";
                buffTextInItems.text = "Stamina";
            }
            if (numb == 2)
            {
                buffTextObject.text = "Damage/Runes";
                buffTextInItems.text = "Damage/Runes";
            }
            if (numb == 3)
            {
                buffTextObject.text = "Armor";
                buffTextInItems.text = "Armor";
            }
        }
    }

    /// <summary>
    /// Resets only the second buff label to its "none" text; buffObject stays active and keeps its
    /// colors and main label.
    /// </summary>
    public void BUFFTextInObj()
    {
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            buffTextInItems.text = "Нету";
        }
        else
        {
            buffTextInItems.text = "None";
        }
    }

    public void iceBarActive()
    {
        barObject.SetActive(true);
        // Fill is reset to 1 on every call, so reapplying frozen restarts the bar from full.
        barDuration.fillAmount = 1;
        barObject.GetComponent<Image>().color = iceColor;
        barDuration.color = iceColorDuration;

        // The same three-language check repeats in every method; any language outside it falls
        // back to English.
        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            textObject.text = "Заморозка";
            textInItems.text = "Заморозка";
        }else
        {
            textObject.text = "Frozen";
            textInItems.text = "Frozen";
        }
    }

    public void poisonBarActive()
    {
        barObject.SetActive(true);
        barDuration.fillAmount = 1;
        barObject.GetComponent<Image>().color = poisonColor;
        barDuration.color = poisonColorDuration;

        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            textObject.text = "Яд";
            textInItems.text = "Яд";
        }
        else
        {
            textObject.text = "Poison";
            textInItems.text = "Poison";
        }
    }

    public void bleedBarActive()
    {
        barObject.SetActive(true);
        barDuration.fillAmount = 1;
        barObject.GetComponent<Image>().color = bleedingColor;
        barDuration.color = bleedingColorDuration;

        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            textObject.text = "Кровотечение";
            textInItems.text = "Кровотечение";
        }
        else
        {
            textObject.text = "Bleeding";
            textInItems.text = "Bleeding";
        }
    }

    public void burningBarActive()
    {
        barObject.SetActive(true);
        barDuration.fillAmount = 1;
        barObject.GetComponent<Image>().color = flameColor;
        barDuration.color = flameColorDuration;

        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            textObject.text = "Горение";
            textInItems.text = "Горение";
        }
        else
        {
            textObject.text = "Burning";
            textInItems.text = "Burning";
        }
    }

    public void ImmunBarActive()
    {
        // Immunity also uses the shared debuff bar, so it overwrites an active poison or burning
        // display, and the reverse.
        barObject.SetActive(true);
        barDuration.fillAmount = 1;
        barObject.GetComponent<Image>().color = ImmunColor;
        barDuration.color = ImmunColorDuration;

        if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            textObject.text = "Иммунитет";
            textInItems.text = "Иммунитет";
        }
        else
        {
            textObject.text = "Immunity";
            textInItems.text = "Immunity";
        }
    }
}

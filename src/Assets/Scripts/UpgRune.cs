/*
 * Shows and performs the upgrade of one rune through levels 0 to 3. upd rebuilds the panel from
 * the rune's level and the counts of two items, shards and powder: cost labels, their colours,
 * damage text and whether the upgrade button works. Upgrade spends the items for the current
 * level, raises the level, then calls upd and the canvas refresh.
 */
using UnityEngine.Advertisements;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using UnityEngine.UI;
 
public class UpgRune : MonoBehaviour {
    public GameObject runeObj;

    public Text damageText;
    public Text levelText;
    public Text requiredText;

    public GameObject runeShardObj;
    public Text runeShardText;

    public GameObject powderObj;
    public Text powderText;

    /// <summary>
    /// Base label texts of the two cost lines, read once from the Text components before upd first
    /// overwrites them.
    /// </summary>
    private string text_1, text_2;
    /// <summary>
    /// Set once the base texts are cached; without it a later upd would read an already built label
    /// and stack a second cost onto it.
    /// </summary>
    private bool o;
    
    public Image Icon, LockIcon;
    public Button RuneButton;

    public Button UpgButton;

    /// <summary>
    /// defaultColor marks a cost the player can pay, notEnoughColor one they cannot.
    /// </summary>
    public Color defaultColor, notEnoughColor;

    public GameObject canv;

    /// <summary>
    /// Deducts without checking counts; it relies on upd having left UpgButton non-interactable
    /// when too few items are held.
    /// </summary>
    public void Upgrade() {
        // Raising from level L costs L+1 shards and 2(L+1) powder, so 1/2, 2/4 and 3/6. The checks
        // are separate ifs, but the level changes only after them, so just one block runs.
        if (runeObj.GetComponent<runeScript>().runeLevel == 0) {
            runeShardObj.GetComponent<ItemScript>().number -= 1;
            powderObj.GetComponent<ItemScript>().number -= 2;
        }
        if (runeObj.GetComponent<runeScript>().runeLevel == 1) {
            runeShardObj.GetComponent<ItemScript>().number -= 2;
            powderObj.GetComponent<ItemScript>().number -= 4;
        }
        if (runeObj.GetComponent<runeScript>().runeLevel == 2) {
            runeShardObj.GetComponent<ItemScript>().number -= 3;
            powderObj.GetComponent<ItemScript>().number -= 6;
        }
        
        // Raised before upd so the panel shows the cost of the next step rather than the one just
        // paid.
        runeObj.GetComponent<runeScript>().runeLevel += 1;
        runeObj.GetComponent<runeScript>().buttons();
        upd();
        
        canv.GetComponent<updEquip>().UpgRunesUpd();
    }

    public void upd() {
            if(!o) {
                text_1 = runeShardText.text;
                text_2 = powderText.text;
                o = true;
            }
        // This only unlocks the button and icon; nothing here locks them again when isOpen is
        // false.
        if (runeObj.GetComponent<Equipment>().isOpen) {
            RuneButton.interactable = true;
            Icon.gameObject.SetActive(true);
            LockIcon.gameObject.SetActive(false);
        }
        levelText.text = string.Empty + runeObj.GetComponent<runeScript>().runeLevel;
        // Level 0 leaves damageText as it is.
        if (runeObj.GetComponent<runeScript>().runeLevel == 0) {
                // Russian, Ukrainian and Belarusian system languages get a different unit suffix;
                // every other language gets the English-style one.
                if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian
            && Application.systemLanguage != SystemLanguage.Belarusian) {
                // Each label reads base text, required amount, unit, then the amount owned in
                // brackets.
                runeShardText.text = text_1 + " 1" + " psc. (" + runeShardObj.GetComponent<ItemScript>().number + ")";
                powderText.text = text_2 + " 2" + " pcs. (" + powderObj.GetComponent<ItemScript>().number + ")";
            } else {
                runeShardText.text = text_1 + " 1" + " шт. (" + runeShardObj.GetComponent<ItemScript>().number + ")";
                powderText.text = text_2 + " 2" + " шт. (" + powderObj.GetComponent<ItemScript>().number + ")";

            }
            if (runeShardObj.GetComponent<ItemScript>().number < 1) {
                runeShardText.color = notEnoughColor;
            } else {
                runeShardText.color = defaultColor;
            }
            if (powderObj.GetComponent<ItemScript>().number < 2) {
                powderText.color = notEnoughColor;
            } else {
                powderText.color = defaultColor;
            }
            // The button is enabled only when both items meet the cost, while each label is
            // coloured on its own, so one line can show as short while the other does not.
            if (runeShardObj.GetComponent<ItemScript>().number >= 1 && powderObj.GetComponent<ItemScript>().number >= 2) {
                UpgButton.interactable = true;
            } else {
                UpgButton.interactable = false;
            }
        }
        // Example: at level 1 with 3 shards and 2 powder, the shard line ends in (3) in
        // defaultColor, the powder line ends in (2) in notEnoughColor, and the button is disabled.
        if (runeObj.GetComponent<runeScript>().runeLevel == 1) {
            damageText.text = string.Empty + runeObj.GetComponent<runeScript>().lvl_1_DmgCountText;
            if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian
            && Application.systemLanguage != SystemLanguage.Belarusian) {
                runeShardText.text = text_1 + " 2" + " psc. (" + runeShardObj.GetComponent<ItemScript>().number + ")";
                powderText.text = text_2 + " 4" + " pcs. (" + powderObj.GetComponent<ItemScript>().number + ")";
            } else {
                runeShardText.text = text_1 + " 2" + " шт. (" + runeShardObj.GetComponent<ItemScript>().number + ")";
                powderText.text = text_2 + " 4" + " шт. (" + powderObj.GetComponent<ItemScript>().number + ")";
            }
            if (runeShardObj.GetComponent<ItemScript>().number < 2) {
                runeShardText.color = notEnoughColor;
            } else {
                runeShardText.color = defaultColor;
            }
            if (powderObj.GetComponent<ItemScript>().number < 4) {
                powderText.color = notEnoughColor;
            } else {
                powderText.color = defaultColor;
            }
            if (runeShardObj.GetComponent<ItemScript>().number >= 2 && powderObj.GetComponent<ItemScript>().number >= 4) {
                UpgButton.interactable = true;
            } else {
                UpgButton.interactable = false;
            }
        }
        if (runeObj.GetComponent<runeScript>().runeLevel == 2) {
            damageText.text = string.Empty + runeObj.GetComponent<runeScript>().lvl_2_DmgCountText;
            if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian
            && Application.systemLanguage != SystemLanguage.Belarusian) {
                runeShardText.text = text_1 + " 3" + " psc. (" + runeShardObj.GetComponent<ItemScript>().number + ")";
                powderText.text = text_2 + " 6" + " pcs. (" + powderObj.GetComponent<ItemScript>().number + ")";
            } else {
                runeShardText.text = text_1 + " 3" + " шт. (" + runeShardObj.GetComponent<ItemScript>().number + ")";
                powderText.text = text_2 + " 6" + " шт. (" + powderObj.GetComponent<ItemScript>().number + ")";
            }
            if (runeShardObj.GetComponent<ItemScript>().number < 3) {
                runeShardText.color = notEnoughColor;
            } else {
                runeShardText.color = defaultColor;
            }
            if (powderObj.GetComponent<ItemScript>().number < 6) {
                powderText.color = notEnoughColor;
            } else {
                powderText.color = defaultColor;
            }
            if (runeShardObj.GetComponent<ItemScript>().number >= 3 && powderObj.GetComponent<ItemScript>().number >= 6) {
                UpgButton.interactable = true;
            } else {
                UpgButton.interactable = false;
            }
        }
        // Level 3 has no further cost, so the requirement and cost labels are hidden and the
        // button stays disabled.
        if (runeObj.GetComponent<runeScript>().runeLevel == 3) {
            damageText.text = string.Empty + runeObj.GetComponent<runeScript>().lvl_3_DmgCountText;
            requiredText.gameObject.SetActive(false);
            runeShardText.gameObject.SetActive(false);
            powderText.gameObject.SetActive(false);
            UpgButton.interactable = false;
        }
    }
}

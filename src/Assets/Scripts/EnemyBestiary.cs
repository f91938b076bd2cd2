/*
 * Shows a bestiary entry as unlocked once a PlayerPrefs entry named stateName exists. A trophy
 * label gets its text; a button becomes clickable and gets its caption. stateText is used for
 * Russian, Ukrainian or Belarusian system languages, and EngStateText for any other. IsOpen marks
 * the unlocked state, and the enemy's death handler also sets it directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyBestiary : MonoBehaviour
{
    public string stateName;
    public bool trophy;
    public bool button;
    public Text buttonText;

    public string stateText;
    public string EngStateText;

    public bool IsOpen;
    private bool isLoaded;
    void Start()
    {
        // loadBedstiary may already have been called before Start; isLoaded prevents a second
        // load.
        if (!isLoaded)
        {
            loadBedstiary();
        }
    }
    public void loadBedstiary()
    {
        // Only the key's existence is checked, not its stored value.
        if (PlayerPrefs.HasKey(stateName) && trophy)
        {
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                GetComponent<Text>().text = "" + stateText;
            }
            if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian && Application.systemLanguage != SystemLanguage.Belarusian)
            {
                GetComponent<Text>().text = "" + EngStateText;
            }
            IsOpen = true;
        }
        if (PlayerPrefs.HasKey(stateName) && button)
        {
            GetComponent<Button>().interactable = true;
            IsOpen = true;
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
            {
                buttonText.text = "" + stateText;
            }
            if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Ukrainian && Application.systemLanguage != SystemLanguage.Belarusian)
            {
                buttonText.text = "" + EngStateText;
            }
        }
        isLoaded = true;
    }
}

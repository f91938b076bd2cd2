/*
 * Hides the object at start and sets isTrue when PlayerPrefs holds plotName and EnabledFalseIfTrue
 * is set.
 */
using UnityEngine;

public class PlotObject : MonoBehaviour {

public string plotName;
public bool isTrue;
public bool EnabledFalseIfTrue = true;



	// Use this for initialization
	void Start () {

        if (PlayerPrefs.HasKey(plotName) && EnabledFalseIfTrue)
        {
            gameObject.SetActive(false);
            isTrue = true;
        }
	}

    /// <summary>
    /// This only matters if it is called before Start runs.
    /// </summary>
    public void TRUE()
    {
        EnabledFalseIfTrue = true;
    }
}

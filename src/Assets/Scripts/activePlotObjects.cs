using UnityEngine;

public class activePlotObjects : MonoBehaviour {

/// <summary>
/// The PlayerPrefs key whose presence alone is checked; its stored value is ignored.
/// </summary>
public string plotName;

/// <summary>
/// Slots may be left unassigned because each one is null-checked before use; the slots do not
/// depend on each other.
/// </summary>
public GameObject obj_1;
public GameObject obj_2;
public GameObject obj_3;
public GameObject obj_4;
public GameObject obj_5;
public GameObject obj_6;
public GameObject obj_7;
public GameObject obj_8;
public GameObject obj_9;
public GameObject obj_10;

/// <summary>
/// False turns the listed objects on, and true turns them off.
/// </summary>
public bool offObjects;
/// <summary>
/// False means act when plotName is saved; true means act when it is not saved.
/// </summary>
public bool IfPlotIsNotHas;

	// Use this for initialization
	void Start () {
        // Case one: the key is present and IfPlotIsNotHas is false. If the key is present but
        // IfPlotIsNotHas is true, neither this block nor the later one runs.
        if (IfPlotIsNotHas == false && PlayerPrefs.HasKey(plotName))
        {
            // offObjects is a plain bool, so exactly one of this block and the one below runs.
            if (offObjects == false)
            {
                //1
                if (obj_1 != null)
                {
                    // Calling SetActive(true) on an object that is already active leaves it
                    // active.
                    obj_1.SetActive(true);
                }
                //2
                if (obj_2 != null)
                {
                    obj_2.SetActive(true);
                }
                //3
                if (obj_3 != null)
                {
                    obj_3.SetActive(true);
                }
                //4
                if (obj_4 != null)
                {
                    obj_4.SetActive(true);
                }
                //5
                if (obj_5 != null)
                {
                    obj_5.SetActive(true);
                }
                //6
                if (obj_6 != null)
                {
                    obj_6.SetActive(true);
                }
                //7
                if (obj_7 != null)
                {
                    obj_7.SetActive(true);
                }
                //8
                if (obj_8 != null)
                {
                    obj_8.SetActive(true);
                }
                //9
                if (obj_9 != null)
                {
                    obj_9.SetActive(true);
                }
                //10
                if (obj_10 != null)
                {
                    obj_10.SetActive(true);
                }
            }
            // Deactivation mirrors the block above slot by slot; deactivating a parent also hides
            // its children.
            if (offObjects == true)
            {
                //1
                if (obj_1 != null)
                {
                    obj_1.SetActive(false);
                }
                //2
                if (obj_2 != null)
                {
                    obj_2.SetActive(false);
                }
                //3
                if (obj_3 != null)
                {
                    obj_3.SetActive(false);
                }
                //4
                if (obj_4 != null)
                {
                    obj_4.SetActive(false);
                }
                //5
                if (obj_5 != null)
                {
                    obj_5.SetActive(false);
                }
                //6
                if (obj_6 != null)
                {
                    obj_6.SetActive(false);
                }
                //7
                if (obj_7 != null)
                {
                    obj_7.SetActive(false);
                }
                //8
                if (obj_8 != null)
                {
                    obj_8.SetActive(false);
                }
                //9
                if (obj_9 != null)
                {
                    obj_9.SetActive(false);
                }
                //10
                if (obj_10 != null)
                {
                    obj_10.SetActive(false);
                }
            }
        }
        // Case two: the key is absent and IfPlotIsNotHas is true, for example before the plot step
        // is first saved. The two cases can never both hold in one call.
        if (IfPlotIsNotHas == true && !PlayerPrefs.HasKey(plotName))
        {
            // This is the same activation sequence as in the first case. The four sequences match
            // slot by slot, so a new slot has to be added to each of them.
            if (offObjects == false)
            {
                //1
                if (obj_1 != null)
                {
                    obj_1.SetActive(true);
                }
                //2
                if (obj_2 != null)
                {
                    obj_2.SetActive(true);
                }
                //3
                if (obj_3 != null)
                {
                    obj_3.SetActive(true);
                }
                //4
                if (obj_4 != null)
                {
                    obj_4.SetActive(true);
                }
                //5
                if (obj_5 != null)
                {
                    obj_5.SetActive(true);
                }
                //6
                if (obj_6 != null)
                {
                    obj_6.SetActive(true);
                }
                //7
                if (obj_7 != null)
                {
                    obj_7.SetActive(true);
                }
                //8
                if (obj_8 != null)
                {
                    obj_8.SetActive(true);
                }
                //9
                if (obj_9 != null)
                {
                    obj_9.SetActive(true);
                }
                //10
                if (obj_10 != null)
                {
                    obj_10.SetActive(true);
                }
            }
            // Deactivation for the key-absent case. If plotName is saved later in the session,
            // these objects stay off, because Start runs only once per instance.
            if (offObjects == true)
            {
                //1
                if (obj_1 != null)
                {
                    obj_1.SetActive(false);
                }
                //2
                if (obj_2 != null)
                {
                    obj_2.SetActive(false);
                }
                //3
                if (obj_3 != null)
                {
                    obj_3.SetActive(false);
                }
                //4
                if (obj_4 != null)
                {
                    obj_4.SetActive(false);
                }
                //5
                if (obj_5 != null)
                {
                    obj_5.SetActive(false);
                }
                //6
                if (obj_6 != null)
                {
                    obj_6.SetActive(false);
                }
                //7
                if (obj_7 != null)
                {
                    obj_7.SetActive(false);
                }
                //8
                if (obj_8 != null)
                {
                    obj_8.SetActive(false);
                }
                //9
                if (obj_9 != null)
                {
                    obj_9.SetActive(false);
                }
                //10
                if (obj_10 != null)
                {
                    obj_10.SetActive(false);
                }
            }
        }

    }

}

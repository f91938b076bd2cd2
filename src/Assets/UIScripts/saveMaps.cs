/*
 * One map piece whose visibility is saved under nameMap, where allMap points to the saveMaps
 * holding the overall percentOpenMap and its text. Start and load share a guard on isLoad and on
 * the image still being hidden, so plusPercent is added once even when both run. save records only
 * visible pieces.
 */
using UnityEngine;
using UnityEngine.UI;

public class saveMaps : MonoBehaviour {
	
	public string nameMap;
	public float plusPercent;

	public GameObject allMap;
	public float percentOpenMap;
	public Text TextPercentMap;
	public bool isLoad;

	void Start () {
		
		if (PlayerPrefs.HasKey (nameMap) && allMap != null && !isLoad && !GetComponent<Image>().enabled) {
			GetComponent<Image> ().enabled = true;
			allMap.GetComponent<saveMaps> ().percentOpenMap += plusPercent;
			allMap.GetComponent<saveMaps> ().TextPercentMap.text = Mathf.RoundToInt(allMap.GetComponent<saveMaps> ().percentOpenMap) + "%";
			isLoad = true;
		}
	}

	public void load () {
		if (PlayerPrefs.HasKey (nameMap) && allMap != null && !isLoad && !GetComponent<Image>().enabled) {
			GetComponent<Image> ().enabled = true;
			allMap.GetComponent<saveMaps> ().percentOpenMap += plusPercent;
			allMap.GetComponent<saveMaps> ().TextPercentMap.text = Mathf.RoundToInt(allMap.GetComponent<saveMaps> ().percentOpenMap) + "%";
			isLoad = true;
		}
	}

	public void save () {
		if (GetComponent<Image>().enabled && allMap != null) {
			PlayerPrefs.SetInt (nameMap, 1);
		}
	}
}

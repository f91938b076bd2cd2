/*
 * Trigger zone that reveals one map piece on both the in-game map and the menu map, then moves the
 * player marker onto that piece. Start first lets each piece's saveMaps restore its saved state.
 * On hero entry, a piece that is still hidden is shown, and its share is added to the total on
 * allMap. The rounded total is then copied to both percent texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapSystem : MonoBehaviour {

	public Image mapImage;
	public Image mapImageMenu;
	public Image playerPos;
	public bool percent = true;

	void Start () {
		if (mapImage != null && mapImage.GetComponent<saveMaps> ()) {
			mapImage.GetComponent<saveMaps> ().load ();
		}
		if (mapImageMenu != null && mapImageMenu.GetComponent<saveMaps> ()) {
			mapImageMenu.GetComponent<saveMaps> ().load ();
		}
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Hero") {
			if (!mapImage.GetComponent<Image> ().enabled) {
				mapImage.GetComponent<Image> ().enabled = true;
				mapImageMenu.GetComponent<Image> ().enabled = true;

				// Percent is added only on the first reveal, because the image is enabled just
				// above. Zones with percent false reveal the piece without counting it.
				if (percent)
					mapImage.GetComponent<saveMaps> ().allMap.GetComponent<saveMaps> ().percentOpenMap += mapImage.GetComponent<saveMaps> ().plusPercent;
			}

			if (mapImage.GetComponent<saveMaps> ()) {
				mapImage.GetComponent<saveMaps> ().allMap.GetComponent<saveMaps> ().TextPercentMap.text = Mathf.RoundToInt(mapImage.GetComponent<saveMaps> ().allMap.GetComponent<saveMaps> ().percentOpenMap) + "%";
				mapImageMenu.GetComponent<saveMaps> ().allMap.GetComponent<saveMaps> ().TextPercentMap.text = mapImage.GetComponent<saveMaps> ().allMap.GetComponent<saveMaps> ().TextPercentMap.text;
				// isLoad is set on the aggregate allMap, not on this piece.
				mapImage.GetComponent<saveMaps> ().allMap.GetComponent<saveMaps> ().isLoad = true;
			}

			// The anchors are centred before the world position is set, so the marker sits at the
			// piece's pivot.
			playerPos.transform.SetParent(mapImage.transform);
			playerPos.rectTransform.anchorMax = new Vector2 (0.5f, 0.5f);
			playerPos.rectTransform.anchorMin = new Vector2 (0.5f, 0.5f);
			playerPos.rectTransform.position = new Vector2 (mapImage.rectTransform.position.x, mapImage.rectTransform.position.y);
		}
	}
}

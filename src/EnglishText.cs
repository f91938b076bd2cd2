/*
 * Replaces the attached Text with the inspector-set English string at start, unless the system
 * language is Russian, Belarusian or Ukrainian.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnglishText : MonoBehaviour {

	[TextArea]
	public string englishText;

	bool one;

	void Start () {
		if (!one) {
			translate ();
		}
	}

	public void translate () {
		if (Application.systemLanguage != SystemLanguage.Russian && Application.systemLanguage != SystemLanguage.Belarusian && Application.systemLanguage != SystemLanguage.Ukrainian) {
			GetComponent <Text> ().text = englishText;
			one = true;
		}
	}

}

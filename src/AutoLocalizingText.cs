/*
 * On Awake, treats the Text's current content as a lookup key and replaces it with the uppercased
 * translation for the game's language.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (Text))]
public class AutoLocalizingText : MonoBehaviour
{
    private void Awake()
    {
        string language = Singleton<GameManager>.Instance.GameLanguage;
		Text text = GetComponent<Text>();
		if (text != null)
		{
			text.text = Localization.GetString(language, text.text).ToUpper();
		}
    }
}

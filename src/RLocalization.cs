/*
 * Shows the Russian sprite when the system language is Russian, and the English sprite for every
 * other language.
 */
using UnityEngine;

public class RLocalization : MonoBehaviour
{
	public SpriteRenderer spriteLocalization;
	public Sprite englishLanguage;
	public Sprite russianLanguage;
	// Use this for initialization
	void Start ()
	{
		SystemLanguage language = Application.systemLanguage;
		
		switch (language){
		case SystemLanguage.Russian:
			spriteLocalization.sprite = russianLanguage;
			break;
			
		default:
			spriteLocalization.sprite = englishLanguage;
			break;
		}	
	}
}

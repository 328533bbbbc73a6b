// A small working replacement for the bTouch on-screen button add-on over the NGUI kit: the UI kit
// tells each button's bTouchButtonNGUI OnPress(true) when a finger goes down on it and
// OnPress(false) when it lifts; bTouch answers for the first frame after each.
using System.Collections.Generic;
using UnityEngine;

public class bTouch
{
	static Dictionary<string, int> downs = new Dictionary<string, int>();
	static Dictionary<string, int> ups = new Dictionary<string, int>();

	public static void Press(string name, bool down){
		(down ? downs : ups)[name] = Time.frameCount;
	}

	public static bool GetTouchDown(string name){
		return downs.ContainsKey(name) && downs[name] == Time.frameCount - 1;
	}

	public static bool GetTouchUp(string name){
		return ups.ContainsKey(name) && ups[name] == Time.frameCount - 1;
	}
}

public class bTouchButtonNGUI : MonoBehaviour
{
	void OnPress(bool isPressed){
		bTouch.Press(gameObject.name, isPressed);
	}
}

using UnityEngine;

public class Cloth : MonoBehaviour
{
	public SpriteRenderer spriteRendener;
	public SpriteRenderer spriteRendenerLeg;
	public SpriteRenderer spriteRendenerArm;
	public SpriteRenderer backpack;
	public Sprite body;
	public Sprite leg;
	public Sprite arm;

	// Puts the default outfit on; only the aqua mode sets a backpack.
	public void Go(){
		spriteRendener.sprite = body;
		spriteRendenerLeg.sprite = leg;
		spriteRendenerArm.sprite = arm;
		backpack.sprite = null;
	}
}

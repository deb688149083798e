/*
 * Makes an electric attack flicker next to a jellyfish sprite. Update starts StartAttackingLoop
 * whenever the game is not nearly paused, PlayerScript.AllowPlayerControl is set and no attack is
 * running. The loop turns on the collider, flashes the renderer while swapping the blue channel
 * between the two sprites, then turns the collider off. It waits a five-second cooldown before
 * isAttacking lets Update start the next attack.
 */
using UnityEngine;
using System.Collections;


public class ElectricJellyFishAttackScript : MonoBehaviour
{
	public bool isAttacking;
	public GameObject jellyFishSprite;
	public float defaultBlueValue;
	public float defaultJellyFishBlueValue;
	public tk2dSprite electricitySprite;
	public virtual void Start()
	{
		this.isAttacking = false;
		( this.GetComponent<Collider>() as Collider ).enabled = false;
		( this.GetComponent<Renderer>() as Renderer ).enabled = false;
		this.electricitySprite = (tk2dSprite)this.GetComponent(typeof(tk2dSprite));
		// Both blue defaults are captured before the loop changes them, so it can restore them
		// later.
		this.defaultBlueValue = this.electricitySprite.color.b;
		this.defaultJellyFishBlueValue = ((tk2dSprite)this.jellyFishSprite.GetComponent(typeof(tk2dSprite))).color.b;
	}

	public virtual void Update()
	{
		if (!(Time.timeScale <= 0.1f))
		{
			if (PlayerScript.AllowPlayerControl)
			{
				if (!this.isAttacking)
				{
					this.isAttacking = true;
					this.StartCoroutine(this.StartAttackingLoop());
				}
			}
		}
	}

	public virtual IEnumerator StartAttackingLoop()
	{
		int i;
		( this.GetComponent<Collider>() as Collider ).enabled = true;
		// There are 21 passes of two 0.05 s waits each, about 2.1 s of flicker.
		for (i = 0; i <= 20; i++)
		{
			// On passes 1, 4, 7 and so on, the electricity keeps its own blue and the jellyfish
			// loses its blue. On the other passes it is the reverse. The last pass, 20, takes the
			// else branch, so the jellyfish ends at its default blue.
			if (i % 3 == 1)
			{
				float value = this.defaultBlueValue;
				Color color = this.electricitySprite.color;
				float num = value;
				color.b = num;
				this.electricitySprite.color = color;
				float value1 = 0;
				Color color1 = ((tk2dSprite)this.jellyFishSprite.GetComponent(typeof(tk2dSprite))).color;
				float num1 = value1;
				color1.b = num1;
				((tk2dSprite)this.jellyFishSprite.GetComponent(typeof(tk2dSprite))).color = color1;
			}
			else
			{
				float num2 = 0;
				Color value2 = this.electricitySprite.color;
				float num3 = num2;
				value2.b = num3;
				this.electricitySprite.color = value2;
				float value3 = this.defaultJellyFishBlueValue;
				Color color2 = ((tk2dSprite)this.jellyFishSprite.GetComponent(typeof(tk2dSprite))).color;
				float num4 = value3;
				color2.b = num4;
				((tk2dSprite)this.jellyFishSprite.GetComponent(typeof(tk2dSprite))).color = color2;
			}
			yield return new UnityEngine.WaitForSeconds(0.05f);
			( this.GetComponent<Renderer>() as Renderer ).enabled = true;
			yield return new UnityEngine.WaitForSeconds(0.05f);
			( this.GetComponent<Renderer>() as Renderer ).enabled = false;
		}
		// Only the electricity sprite's blue needs resetting here, because the final pass already
		// restored the jellyfish.
		float value4 = this.defaultBlueValue;
		Color color3 = this.electricitySprite.color;
		float num5 = value4;
		color3.b = num5;
		this.electricitySprite.color = color3;
		( this.GetComponent<Collider>() as Collider ).enabled = false;
		yield return new UnityEngine.WaitForSeconds(5);
		// This is cleared only after the cooldown, so Update cannot start overlapping attacks.
		this.isAttacking = false;
	}

	public virtual void Main()
	{
	}
}

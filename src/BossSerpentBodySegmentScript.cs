/// <summary>
/// Serves as one serpent boss body segment: weapon triggers count as boss hits only on type 1
/// segments, and any segment touching the player calls the player health change; Start sets up the
/// type and rotation, Update holds rotation z at zero.
/// </summary>
[System.Serializable]
public class BossSerpentBodySegmentScript : UnityEngine.MonoBehaviour
{
public int BodyPartType;

public BossSerpentBodySegmentScript() 
{
}

public virtual void  Start()
{
	// A type of zero or below becomes 2, so it takes the rotated branch.
	if (BodyPartType <= 0)
	{
		BodyPartType = 2;
	}
	if (BodyPartType > 1)
	{
		System.Single rotationOffset = 90f;
		// Adds to the raw quaternion z component, not an Euler angle; x, y and w stay unchanged.
		float newZ = this.transform.localRotation.z + rotationOffset;
		UnityEngine.Quaternion rotation = this.transform.localRotation;
		float zValue = newZ;
		rotation.z = zValue;
		UnityEngine.Quaternion newRotation = rotation;
		this.transform.localRotation = newRotation;
	}
}

public virtual void  Update()
{
	// Runs each frame, so z stays 0 whatever Start set.
	int resetZ = 0;
	UnityEngine.Quaternion rotation = this.transform.localRotation;
	float zValue = (float)resetZ;
	rotation.z = zValue;
	UnityEngine.Quaternion newRotation = rotation;
	this.transform.localRotation = newRotation;
}

public virtual void  OnTriggerEnter( UnityEngine.Collider other)
{
	bool hitByWeapon;
	System.String otherTag = other.tag;
	System.String boomerangTag = "Boomerang";
	bool isBoomerang = otherTag == boomerangTag;
	if (isBoomerang)
	{
		hitByWeapon = isBoomerang;
	}
	else
	{
		System.String weaponTag = other.tag;
		System.String whipTag = "WhipHitBox";
		bool isWhip = weaponTag == whipTag;
		hitByWeapon = isWhip;
	}
	if (hitByWeapon)
	{
		// Weapon contact with other types does nothing here.
		if (BodyPartType == 1)
		{
			System.String soundName = "blockhit";
			MainGameScript.QueSound(soundName);
			BossSerpentScript.RegisterHit();
		}
	}
	System.String contactTag = other.tag;
	System.String playerTag = "PlayerSprite";
	bool isPlayer = contactTag == playerTag;
	// Checked apart from the weapon branch and type, so every segment reacts to the player.
	if (isPlayer)
	{
		System.Int32 healthChange = 1;
		PlayerScript.ChangePlayerHealth(healthChange);
	}
}

public virtual void  Main()
{
}

}

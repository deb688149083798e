/// <summary>
/// Plain serializable data holder for one fish's movement, combat, score and target state,
/// defaulting to 2 health and 150 points.
/// </summary>
[System.Serializable]
public class FishState
{
	public bool isMoving;
	public bool isDead;
	public int stunnedCounter;
	public int direction;
	public int health;
	public int scoreAward;
	public string targetTag;
	public float speed;
	public bool didFindTarget;
	public float OriginX;
	public float OriginY;
	public UnityEngine.Transform TargetPos;

	public FishState()
	{
		health = 2;
		scoreAward = 150;
	}
}

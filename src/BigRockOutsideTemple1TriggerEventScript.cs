/// <summary>
/// When the player enters this trigger, it disables its own collider so it fires only once, then
/// starts the big rock's SetMode("battle") coroutine.
/// </summary>
[System.Serializable]
public class BigRockOutsideTemple1TriggerEventScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject bigRock;
    
    public void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (other.tag == "PlayerSprite")
        {
            gameObject.GetComponent<UnityEngine.Collider>().enabled = false;
            StartCoroutine(((BigRockOutsideTemple1Script) (bigRock.GetComponent(typeof(BigRockOutsideTemple1Script))) ).SetMode("battle"));
        }
    }
}

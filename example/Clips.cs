// Stands in for the legacy animation clips that carry a prefab's part (their curves are art, not here; the stand-in
// Animation only knows which clip plays, for Animation.ClipSeconds). While the part's Animation plays a throw clip,
// the part flies along its local x out to Reach and back: "StartAttackAnim1" to the right, "StartAttackAnim1Left" to
// the left, as the boomerang's throw clips carry it out from the player (its parent, BoomerangScript, keeps homing on
// him) and back into his hands.
using UnityEngine;

public class ThrowClipFlight : MonoBehaviour
{
    public float Reach = 8f;
    float started = -1f;

    public void Update()
    {
        var anim = GetComponent<Animation>();
        float side = anim == null ? 0f : anim.IsPlaying("StartAttackAnim1") ? 1f : anim.IsPlaying("StartAttackAnim1Left") ? -1f : 0f;
        if (side == 0f)
        {
            started = -1f;
            transform.localPosition = Vector3.zero;
            return;
        }
        if (started < 0f) started = Time.time;
        float t = Mathf.Clamp01((Time.time - started) / Animation.ClipSeconds);
        transform.localPosition = new Vector3(side * Reach * Mathf.Sin(Mathf.PI * t), 0f, 0f);
    }
}

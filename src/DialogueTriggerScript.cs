using UnityEngine;
using System.Collections;

[System.Serializable]
public class DialogueTriggerScript : MonoBehaviour {
	public int DialogueEventIDToPlay;
	public float DelayBeforeDialogueStart;
	public string DialogueSummary;
	public string DialogueTutorialName;
	public IEnumerator OnTriggerEnter(Collider other) {
		if (other.tag == "PlayerSprite") {
			// The collider is turned off before the first yield so that repeated entries during
			// the delay cannot start the same dialogue twice.
			this.GetComponent<Collider>().enabled = false;
			if (!MainGameScript.GetTutorialFlag(DialogueTutorialName)) {
				// The wait is skipped when the delay is zero; the dialogue is queued either way.
				if (DelayBeforeDialogueStart > 0) {
					yield return new WaitForSeconds(DelayBeforeDialogueStart);
				}
				DialogueScript.QueD(DialogueEventIDToPlay);
				// The tutorial flag is set after the wait, so it stays unset while the delay is
				// still running.
				MainGameScript.SetTutorialFlag(DialogueTutorialName, true);
			}
		}
	}
	public void Main() {
	}
}

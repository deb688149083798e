using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// DialogueScript.cs already marks the class [Serializable]; a second one on this part is CS0579.
#if ORIGINAL_DUPLICATE
[Serializable]
#endif
public partial class DialogueScript : MonoBehaviour
{
    public virtual void Main()
    {
    }
    [Serializable]
    internal sealed class StartGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal DialogueScript self;
        public StartGenerator(DialogueScript self_)
        {
            self = self_;
        }
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new StartEnumerator(self);
        }
        [Serializable]
        internal sealed class StartEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            internal int eventIndex;
            internal int actIndex;
            internal object[] items;
            internal int eventCount;
            internal DialogueScript self;
            public StartEnumerator(DialogueScript self_)
            {
                self = self_;
            }
            /// <summary>
            /// MoveNext resumes from _state: the first call runs the set-up below, state 2 runs
            /// after the 3 second wait, state 3 after the further 1 second wait, and state 1 ends
            /// the sequence.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Event data is loaded only after every slot holds a DialogueEvent with
                        // Act objects, so loaders can write into acts without creating them.
                        self.initDialogueEvents();
                        // Static flags are reset after loading, so no dialogue is marked active
                        // and no external request is queued (-1) when the script starts.
                        DialogueScript.dialogueInProgress = false;
                        DialogueScript.ExternalQueRequestedID = -1;
                        return Yield(3, new WaitForSeconds((float)1));
                    case 3:
                        // The black plane is looked up only after the final 1 second wait; a
                        // missing tagged object throws here, since .transform is read on the
                        // result.
                        self.bkgBlackPlaneOriginalTransform = GameObject.FindGameObjectWithTag("DialogueMainBoxBLKPlane").transform;
                        // Parks the enumerator in state 1, so any later MoveNext returns false.
                        YieldDefault(1);
                        return false;
                }
                self.TargetDialogueText = "DialogueText";
                self.ControlType = GameObject.FindGameObjectWithTag("ControlTypeObj");
                self.MayanTextCounter = 0;
                DialogueScript.twinsCounter = 0;
                self.randMaxMayanTextLength = 10;
                // FindGameObjectWithTag returns null when no object carries the tag, and reading
                // .transform then throws, stopping the set-up.
                self.PlayerFaceOriginalTransform = GameObject.FindGameObjectWithTag("SubMenuFaceFrames").transform;
                self.standardFont = (Font)Resources.Load("Font/sydneyhunter", typeof(Font));
                self.mayanSpriteObj = (GameObject)Resources.Load("MayanTextSpritePrefab", typeof(GameObject));
                self.ShakeScreenInProgress = false;
                self.TxtTypingInProgress = false;
                self.inFocus = false;
                eventIndex = default(int);
                actIndex = default(int);
                items = null;
                // The table has a fixed 110 events; an event ID at or above this count has no
                // slot.
                eventCount = 110;
                self.dialogueEvents = new DialogueEvent[eventCount];
                eventIndex = 0;
                while (eventIndex < eventCount)
                {
                    self.dialogueEvents[eventIndex] = new DialogueEvent();
                    // The bound of 29 must not exceed the length of the acts array that
                    // DialogueEvent creates, or the assignment throws.
                    for (actIndex = 0; actIndex < 29; actIndex++)
                    {
                        self.dialogueEvents[eventIndex].acts[actIndex] = new Act();
                    }
                    eventIndex++;
                }
                // Resumes in case 2 after 3 seconds, so initDialogueEvents always runs on the
                // already built event table rather than before it exists.
                return Yield(2, new WaitForSeconds((float)3));
            }
        }
    }
    [Serializable]
    internal sealed partial class EventGenerator : Boo.Lang.GenericGenerator<WaitForSeconds>
    {
        internal object eventId;
        internal DialogueScript self;
        /// <summary>
        /// EventID is stored as object, so any type reaches the enumerator unchanged; each
        /// GetEnumerator call starts a fresh EventEnumerator with the same ID.
        /// </summary>
        public EventGenerator(object EventID, DialogueScript self_)
        {
            eventId = EventID;
            self = self_;
        }
        public override IEnumerator<WaitForSeconds> GetEnumerator()
        {
            return new EventEnumerator(eventId, self);
        }
        [Serializable]
        internal sealed partial class EventEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
        {
            /// <summary>
            /// These fields keep per-step values alive between yields, since locals would not
            /// survive a WaitForSeconds pause.
            /// </summary>
            internal int step;
            internal Vector3 birdStartPosition;
            internal GameObject helperBird;
            internal Vector3 birdSpritePosition;
            internal int barrierStep;
            internal GameObject finalBossSmall;
            internal float stoneEyeStartScaleX;
            internal Vector3 stoneEyeStartScale;
            internal float stoneEyeGrowScaleX;
            internal Vector3 stoneEyeGrowScale;
            internal float stoneEyeShrinkScaleX;
            internal Vector3 stoneEyeShrinkScale;
            internal float tabletStartScaleX;
            internal Vector3 tabletStartScale;
            internal float tabletGrowScaleX;
            internal Vector3 tabletGrowScale;
            internal float tabletShrinkScaleX;
            internal Vector3 tabletShrinkScale;
            internal int playerX;
            internal Vector3 playerPosition;
            internal float birdOutX;
            internal Vector3 birdOutXPosition;
            internal float birdOutY;
            internal Vector3 birdOutYPosition;
            internal float birdBackX;
            internal Vector3 birdBackXPosition;
            internal float birdBackY;
            internal Vector3 birdBackYPosition;
            internal float maskUpgradeX;
            internal Vector3 maskUpgradeXPosition;
            internal float maskUpgradeY;
            internal Vector3 maskUpgradeYPosition;
            internal float birdSettleX;
            internal Vector3 birdSettleXPosition;
            internal float birdSettleY;
            internal Vector3 birdSettleYPosition;
            internal float sunScreenX;
            internal Vector3 sunScreenXPosition;
            internal float sunScreenY;
            internal Vector3 sunScreenYPosition;
            internal float sunScreenZ;
            internal Vector3 sunScreenZPosition;
            internal float barrierY;
            internal Vector3 barrierPosition;
            internal object eventId;
            internal DialogueScript self;
            public EventEnumerator(object EventID, DialogueScript self_)
            {
                eventId = EventID;
                self = self_;
            }
        }
    }
}

// Plain stand-in for the Unity engine (MonoBehaviour, coroutines, Invoke, yield instructions), written from the callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    /// <summary>A running coroutine: a stack of enumerators (nested IEnumerators run inside it).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal string m_MethodName;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal double m_WaitUntil = double.NegativeInfinity;
        internal Coroutine m_WaitFor;
        internal int m_LastFrame;
        internal bool m_Done;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName, Engine.NoArg);
        public Coroutine StartCoroutine(string methodName, object value) => Engine.StartCoroutine(this, methodName, value);

        public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, c => c.m_MethodName == methodName);

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }
}

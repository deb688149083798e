// Plain stand-in for Boo.Lang's generator base classes (the UnityScript/Boo runtime, Boo.Lang.dll),
// which no package registry serves. Only what the decompiled generators in src/ use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang
{
    // A generator: each GetEnumerator call starts a fresh run of the generator body.
    public abstract class GenericGenerator<T> : IEnumerable<T>
    {
        public abstract IEnumerator<T> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            return "generator(" + typeof(T).Name + ")";
        }
    }

    // The state machine of one generator run: MoveNext resumes at _state.
    public abstract class GenericGeneratorEnumerator<T> : IEnumerator<T>, IEnumerator
    {
        protected T _current;
        protected int _state;

        protected GenericGeneratorEnumerator()
        {
            _state = 0;
        }

        public T Current
        {
            get { return _current; }
        }

        object IEnumerator.Current
        {
            get { return _current; }
        }

        public abstract bool MoveNext();

        public virtual void Reset()
        {
            throw new NotSupportedException("Generators can not be reset.");
        }

        public virtual void Dispose()
        {
        }

        protected bool Yield(int state, T value)
        {
            _state = state;
            _current = value;
            return true;
        }

        protected bool YieldDefault(int state)
        {
            _state = state;
            _current = default(T);
            return true;
        }
    }
}

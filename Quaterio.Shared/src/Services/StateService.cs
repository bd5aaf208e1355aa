/*
 * Keeps arbitrary objects in an in-memory dictionary keyed by string. Nothing is persisted, so
 * every entry is gone once the instance is.
 */
using System.Collections.Generic;

namespace Quaterio.Shared.Services
{
    public class StateService : IStateService
    {
        private readonly Dictionary<string, object> _states;

        public StateService()
        {
            _states = new Dictionary<string, object>();
        }

        public void SetState<T>(string key, T state)
        {
            if (_states.ContainsKey(key))
                _states[key] = state;
            else
                _states.Add(key, state);
        }

        public T GetState<T>(string key, T stateIfNotFound = default(T))
        {
            // The stored object is cast to T. Asking with a different type throws
            // InvalidCastException rather than returning the fallback.
            if (_states.ContainsKey(key))
                return (T)_states[key];
            return stateIfNotFound;
        }

        public void RemoveState(string key)
        {
            _states.Remove(key);
        }

        public T GetStateAndRemove<T>(string key, T stateIfNotFound = default(T))
        {
            T result;
            if (_states.ContainsKey(key))
                result = (T)_states[key];
            else
                result = stateIfNotFound;
            // Runs whether or not the key was present. Removing a missing key does nothing.
            RemoveState(key);
            return result;
        }
    }
}

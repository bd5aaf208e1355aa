/*
 * Generic key-value state store with get, set, remove, and get-then-remove; getters take a
 * stateIfNotFound fallback defaulting to default(T).
 */
namespace Quaterio.Shared.Services
{
    public interface IStateService
    {
        void RemoveState(string key);

        T GetState<T>(string key, T stateIfNotFound = default);

        void SetState<T>(string key, T state);

        T GetStateAndRemove<T>(string key, T stateIfNotFound = default);
    }
}

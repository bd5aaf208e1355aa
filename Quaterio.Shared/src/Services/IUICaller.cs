/*
 * Contract for running work on the UI side: a void Run plus awaitable RunAsync overloads, one
 * returning a value.
 */
using System;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public interface IUICaller
    {
        void Run(Action action);
        Task RunAsync(Action action);
        Task<T> RunAsync<T>(Func<T> function);
    }
}

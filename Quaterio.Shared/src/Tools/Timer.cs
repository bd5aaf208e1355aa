/*
 * Declares an internal TimerCallback delegate taking an object state, the same shape as
 * System.Threading.TimerCallback.
 */
using System.Threading;

namespace Quaterio.Shared.Tools
{
    internal delegate void TimerCallback(object state);
}

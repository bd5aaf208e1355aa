/*
 * Single-method contract through which callers pass an Exception to be handled.
 */
using System;

namespace Quaterio.Shared.Services
{
    public interface IErrorHandler
    {
        void HandleError(Exception ex);
    }
}

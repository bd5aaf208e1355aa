/*
 * Pairs a per-platform map from Version to an async migration action with a service that runs
 * migrations when needed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public interface IMigrationForPlatform
    {
        Dictionary<Version, Func<Task>> ActionsForVersions { get; }
    }

    public interface IMigrationService
    {
        Task MigrateIfNeeded();
    }
}

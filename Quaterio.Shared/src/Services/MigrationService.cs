/*
 * Runs platform-specific migration actions after an app upgrade. MigrateIfNeeded reads the last
 * recorded app version from settings and runs each platform action whose key version is newer than
 * it. It then records the current version, so those actions are skipped on later launches. With no
 * stored version, the current version is the baseline, so a fresh install skips any action keyed
 * at or below it.
 */
using System;
using System.Threading.Tasks;

namespace Quaterio.Shared.Services
{
    public class MigrationService : IMigrationService
    {
        // Storage
        private static readonly string STORED_VERSION_KEY = "STORED_VERSION";

        // Services
        private readonly ISettingsService _settingsService;
        private readonly IVersionService _versionService;

        // Dependency
        private readonly IMigrationForPlatform _platformMigration;

        public MigrationService(
            ISettingsService settingsService,
            IVersionService versionService,
            IMigrationForPlatform platformMigration)
        {
            _settingsService = settingsService;
            _versionService = versionService;

            _platformMigration = platformMigration;
        }

        public async Task MigrateIfNeeded()
        {
            // compare storedVersion with CurrentVersion
            var storedVersion = await _settingsService.Get<string>(STORED_VERSION_KEY);
            var currentVersion = _versionService.GetAppVersion();

            Version savedVersion = null;
            if (storedVersion != null)
                savedVersion = new Version(storedVersion);
            else
                savedVersion = currentVersion;

            if (_platformMigration.ActionsForVersions != null)
            {
                foreach (var versionAction in _platformMigration.ActionsForVersions)
                {
                    // For example, with stored 1.2 and actions keyed 1.1, 1.3 and 2.0, the 1.3 and
                    // 2.0 actions run. They run in the order the collection yields them, each
                    // awaited before the next.
                    if (savedVersion < versionAction.Key)
                    {
                        await versionAction.Value.Invoke();
                    }
                }
            }

            // The current version is saved even when no action ran, and only after every action
            // finished. If an action throws, the old version stays and the pending actions run
            // again next time.
            await _settingsService.Save(STORED_VERSION_KEY, currentVersion.ToString());
        }
    }
}

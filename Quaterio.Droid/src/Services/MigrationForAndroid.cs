/*
 * Maps app versions to asynchronous migration steps that rewrite stored data through the settings,
 * rating and API cache services. The constructor fills the version table, and whatever consumes it
 * decides when each step runs. The 1.15 step resets rating state and swaps a stored blue message
 * bubble color for the accent color. The 1.23 step converts cached recent dialogues into lessons
 * under the same cache key.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Quaterio.Shared.Model;
using Quaterio.Shared.Services;

namespace Quaterio.Droid.Services
{
    public class MigrationForAndroid : IMigrationForPlatform
    {
        /// <summary>
        /// Keyed by the version a migration belongs to; Dictionary.Add throws on a duplicate
        /// version, so each version can hold only one step.
        /// </summary>
        public Dictionary<Version, Func<Task>> ActionsForVersions { get; private set; }

        private readonly ISettingsService _settingsService;
        private readonly IRatingService _ratingService;
        private readonly IQuaterioApiService _quaterioApiService;

        public MigrationForAndroid(
            ISettingsService settingsService,
            IRatingService ratingService,
            IQuaterioApiService quaterioApiService)
        {
            _settingsService = settingsService;
            _ratingService = ratingService;
            _quaterioApiService = quaterioApiService;

            ActionsForVersions = new Dictionary<Version, Func<Task>>();

            // Each entry hands back the step's task, so the migration runner awaits it and sees
            // its exceptions.
            ActionsForVersions.Add(new Version(1, 15), () => MigrateTo_1_15());
            ActionsForVersions.Add(new Version(1, 23), () => MigrateTo_1_23());
        }

        private async Task MigrateTo_1_23()
        {
            // Reads the recents cache as dialogues, the shape it has before this step rewrites it.
            var dialogues = await _quaterioApiService.GetCached<IEnumerable<Dialogue>>(QuaterioApiService.RecentsKey);

            // A missing or empty cache is left as it is.
            if (dialogues == null || !dialogues.Any())
                return;

            var lessons = dialogues.Select(x => x.ToLesson()).ToList();

            // Writes back under the same key, so after this step the recents cache holds lessons
            // instead of dialogues.
            await _quaterioApiService.InsertIntoCache(QuaterioApiService.RecentsKey, lessons);
        }

        private async Task MigrateTo_1_15()
        {
            // Reset rating.
            await _ratingService.Reset();

            // Reset message bubble color settings to default value.
            var messageBubbleColor = await _settingsService.GetMessageBubbleColor();

            // Only a stored blue is replaced; any other color the user chose is kept.
            if (messageBubbleColor == System.Drawing.Color.Blue)
            {
                await _settingsService.SetMessageBubbleColor(_settingsService.AccentColor);

                // Invalidate original settings.
                await _settingsService.Save(SettingsService.MessageBubbleColor, default(System.Drawing.Color));
            }
        }
    }
}

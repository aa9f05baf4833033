using System;

namespace GooglePlayGames
{
    // Reports the progress of an achievement.
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}

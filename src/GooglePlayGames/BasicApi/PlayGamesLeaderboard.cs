namespace GooglePlayGames.BasicApi
{
    // Defines the scopes that scores should be associated with.
    public enum LeaderboardStart
    {
        /// <summary>
        /// All three enums here start at 1, so a zero-initialized field matches none of them.
        /// </summary>
        TopScores = 1,
        PlayerCentered = 2
    }

    // Defines the time scope to be associated with scores.
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    }

    // Defines the collections scope to be associated with scores.
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2,
    }
}

/*
 * Holds the string identifiers for achievements and leaderboards as compile-time constants in one
 * static class, so callers refer to them by name rather than repeating literals.
 */
namespace ThrowingHeroGPGS
{
    /// <summary>
    /// Because these are const fields, each value is copied into calling code at compile time, so
    /// changing one means rebuilding every assembly that uses it.
    /// </summary>
    public static class GPGSIds
    {
        /// <summary>
        /// Callers read members by name, so the order of declarations here has no effect.
        /// </summary>
        public const string achievement_700f_clear = "ACHIEVEMENT_700F_CLEAR_ID";
        public const string achievement_200f_clear = "ACHIEVEMENT_200F_CLEAR_ID";
        public const string achievement_800f_clear = "ACHIEVEMENT_800F_CLEAR_ID";
        public const string achievement_300f_clear = "ACHIEVEMENT_300F_CLEAR_ID";
        public const string achievement_900f_clear = "ACHIEVEMENT_900F_CLEAR_ID";
        public const string achievement_400f_clear = "ACHIEVEMENT_400F_CLEAR_ID";
        public const string leaderboard_ranking = "LEADERBOARD_RANKING_ID";
        public const string achievement_1000f_clear = "ACHIEVEMENT_1000F_CLEAR_ID";
        public const string achievement_500f_clear = "ACHIEVEMENT_500F_CLEAR_ID";
        public const string achievement_1100f_clear = "ACHIEVEMENT_1100F_CLEAR_ID";
        /// <summary>
        /// leaderboard__ holds a different identifier from leaderboard_ranking, so the two are not
        /// interchangeable.
        /// </summary>
        public const string leaderboard__ = "LEADERBOARD_SECOND_ID";
        public const string achievement_50f_clear = "ACHIEVEMENT_50F_CLEAR_ID";
        public const string achievement_600f_clear = "ACHIEVEMENT_600F_CLEAR_ID";
        public const string achievement_100f_clear = "ACHIEVEMENT_100F_CLEAR_ID";
        public const string achievement_10f_clear = "ACHIEVEMENT_10F_CLEAR_ID";
        public const string achievement_1200f_clear = "ACHIEVEMENT_1200F_CLEAR_ID";
    }
}

/// <summary>
/// Holds the ID strings for five achievements and the top-players leaderboard as compile-time
/// constants, so code can refer to each through a named field.
/// </summary>
public static class GPGSIds
{
    public const string achievement_solid_temprament = "ACHIEVEMENT_SOLID_TEMPRAMENT_ID";

    public const string achievement_solid_player = "ACHIEVEMENT_SOLID_PLAYER_ID";

    public const string achievement_last_knight = "ACHIEVEMENT_LAST_KNIGHT_ID";

    public const string achievement_master_of_control = "ACHIEVEMENT_MASTER_OF_CONTROL_ID";

    public const string achievement_super_starter = "ACHIEVEMENT_SUPER_STARTER_ID";

    public const string leaderboard_top_players = "LEADERBOARD_TOP_PLAYERS_ID";
}

/// <summary>
/// Holds six achievement ids and one leaderboard id as compile-time string constants, so each id is
/// written once and code can use it by name instead of repeating the literal.
/// </summary>
public static class GPGSIds
{
    public const string achievement_katana_de_mercenario = "ACHIEVEMENT_ID_PLACEHOLDER_1";
    public const string achievement_katana_de_soldado = "ACHIEVEMENT_ID_PLACEHOLDER_2";
    public const string achievement_katana_de_estudiante = "ACHIEVEMENT_ID_PLACEHOLDER_3";
    public const string leaderboard_asesinos_de_la_katana = "LEADERBOARD_ID_PLACEHOLDER_1";
    public const string achievement_katana_de_general = "ACHIEVEMENT_ID_PLACEHOLDER_4";
    public const string achievement_katana_de_samurai = "ACHIEVEMENT_ID_PLACEHOLDER_5";
    public const string achievement_katana_de_recluta = "ACHIEVEMENT_ID_PLACEHOLDER_6";
}

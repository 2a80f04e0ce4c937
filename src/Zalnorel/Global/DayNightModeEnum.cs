/*
 * The two lighting modes that LightConfiguration.NightMode can hold.
 */
namespace Zalnorel.Global
{
    public enum DayNightModeEnum
    {
        Day,
        Night
    }
}

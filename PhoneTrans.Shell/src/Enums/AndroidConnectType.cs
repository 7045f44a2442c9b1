/*
 * Three connection kinds without explicit values, so WIFI is 0, USB 1, RADAR 2.
 */
namespace PhoneTrans.Shell.Enums
{
    public enum AndroidConnectType
    {
        WIFI,
        USB,
        RADAR,
    }
}

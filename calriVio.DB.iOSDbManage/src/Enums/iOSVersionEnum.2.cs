/*
 * Lists iOS major versions 7 through 14, each valued at its own number.
 */
namespace calriVio.DB.iOSDbManage.Enums
{
    public enum iOSVersionEnum
    {
        v7 = 7,
        v8 = 8,
        v9 = 9,
        v10 = 10,
        v11 = 11,
        v12 = 12,
        v13 = 13,
        v14 = 14,
    }
}

/*
 * Phone OS major versions used as container keys, each valued at its number.
 */
namespace calriVio.DB.iOSDbManage.Enums
{
    public enum iOSVersionEnum:int
    {
        v7=7,
        v8=8,
        v9=9,
        v10=10,
        v11=11,
        v12=12,
        v13=13,
        v14=14,
        v15=15
    }
}

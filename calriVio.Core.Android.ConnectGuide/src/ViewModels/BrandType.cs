/*
 * Lists the guide's brands in display order; each name also forms part of image resource keys.
 */
namespace calriVio.Core.Android.ConnectGuide.ViewModels
{
    public enum BrandType
    {
        Samsung,
        HuaWei,
        Xiaomi,
        Oppo,
        Motorola,
        LG,
        OnePlus,
        Vivo,
        Google,
        Sony,
        Lenovo,
        Asus,
        HTC,
        Meizu,
        Android
    }
}

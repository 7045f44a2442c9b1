namespace calriVio.Core.iPhoneData.Converter.Settings
{
}

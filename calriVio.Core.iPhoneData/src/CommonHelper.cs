namespace calriVio.Core.iPhoneData
{
}

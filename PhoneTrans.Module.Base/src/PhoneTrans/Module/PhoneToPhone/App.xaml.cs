/*
 * An empty class with no members, state or behaviour of its own.
 */
namespace PhoneTrans.Module.PhoneToPhone
{
    public class App
    {
    }
}

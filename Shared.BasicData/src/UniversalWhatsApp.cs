/*
 * Empty record type that carries only the UniversalBase fields.
 */
namespace Shared.BasicData
{
    public class UniversalWhatsApp:UniversalBase
    {
    }
}

/*
 * Declares an internal class with no members at all.
 */
namespace calriVio.DB.WhatsApp.Model
{
    class WhatsAppModel
    {
    }
}

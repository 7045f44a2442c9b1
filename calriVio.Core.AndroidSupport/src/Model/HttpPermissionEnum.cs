/*
 * Numbers ten Android permissions from 0x00 to 0x09. The names match Android permission constants,
 * which are strings, so these numeric values belong only to this enum.
 */
namespace calriVio.Core.AndroidSupport.Model
{
    public enum HttpPermissionEnum
    {
       READ_EXTERNAL_STORAGE   = 0x00,
       WRITE_EXTERNAL_STORAGE  = 0x01,
       CAMERA                  = 0x02,
       READ_CONTACTS           = 0x03,
       WRITE_CONTACTS          = 0x04,
       READ_CALL_LOG           = 0x05,
       WRITE_CALL_LOG          = 0x06,
       READ_SMS                = 0x07,
       READ_CALENDAR           = 0x08,
       WRITE_CALENDAR          = 0x09
    }
}

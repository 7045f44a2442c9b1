/*
 * Declares two enums: StateType for an operation outcome and ImportType for a category of imported
 * content.
 */
using Shared.BasicData;
using calriVio.Core.iPhoneData.Parsers.Information;
using calriVio.Core.Backup.Model;

namespace PhoneTrans.Transmission.DataConversion.Data
{
    public enum StateType
    {
        Success = 0,
        Failed = 1,
        /// <summary>
        /// NotSupport takes the next value, 2.
        /// </summary>
        NotSupport
    }

    public enum ImportType
    {
        Media,
        Photo,
        Book,
        App
    }
}

/*
 * Declares the handler signature for encode-finished events, which carry EncodeFinishedEventArgs.
 */
using System;

namespace calriVio.Core.iPhoneData.Converter.FFMPEGEncoderAsync
{
    using calriVio.Core.iPhoneData.Converter;
    using System;

    public delegate void EncodeFinishedEventHandler(object sender, EncodeFinishedEventArgs e);
}

/*
 * Declares the handler signature for encode progress events, which carry EncodeProgressEventArgs.
 */
using System;

namespace calriVio.Core.iPhoneData.Converter.FFMPEGEncoderAsync
{
    using System.Timers;
    using System.Windows;

    public delegate void EncodeProgressEventHandler(object sender, EncodeProgressEventArgs e);
}

using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace PhoneTrans.Shell
{
    /// <summary>The different Taskbar tab property options.</summary>
    internal enum SetTabPropertiesOption
    {
        /// <summary>No options specified. The Taskbar defaults are used.</summary>
        None = 0,

        /// <summary>Taskbar uses the specified app tab thumbnail at all times.</summary>
        UseAppThumbnailAlways = 0x1,

        /// <summary>Taskbar uses the specified app tab thumbnail when the app tab is active.</summary>
        UseAppThumbnailWhenActive = 0x2,

        /// <summary>Taskbar uses the specified app tab peek bitmap at all times.</summary>
        UseAppPeekAlways = 0x4,

        /// <summary>Taskbar uses the specified app tab peek bitmap when the app tab is active.</summary>
        UseAppPeekWhenActive = 0x8
    }

    /// <summary>The different thumbnail toolbar button options.</summary>
    [Flags]
    internal enum ThumbButtonOptions
    {
        /// <summary>When the button is clicked, the taskbar button's flyout closes immediately.</summary>
        DismissOnClick = 0x2,

        /// <summary>Do not draw a button border, use only the image.</summary>
        NoBackground = 0x4,

        /// <summary>Do not show this button.</summary>
        Hidden = 0x8,

        /// <summary>The button is enabled but not interactive; no pressed button state is drawn.</summary>
        NonInteractive = 0x10,

        /// <summary>Disabled.</summary>
        Disabled = 0x1,

        /// <summary>Enabled.</summary>
        Enabled = 0x00000000
    }

    /// <summary>
    /// The type of flag that may be used in THUMBBUTTON.dwMask to specify which attributes of the button are valid 
    /// or to be set for a given THUMBBUTTON structure.
    /// </summary>
    internal enum ThumbButtonMask
    {
        /// <summary>iBitmap member of THUMBBUTTON structure is valid.</summary>
        Bitmap = 0x0001,

        /// <summary>hIcon member of THUMBBUTTON structure is valid.</summary>
        Icon = 0x0002,

        /// <summary>szTip member of THUMBBUTTON structure is valid.</summary>
        Tooltip = 0x0004,

        /// <summary>dwFlags member of THUMBBUTTON structure is valid.</summary>
        THB_FLAGS = 0x0008
    }

    /// <summary>The progress states shown on a Taskbar button.</summary>
    internal enum TaskbarProgressBarStatus
    {
        NoProgress = 0,

        Indeterminate = 0x1,

        Normal = 0x2,

        Error = 0x4,

        Paused = 0x8,
    }

    /// <summary>The progress states shown on a Taskbar button.</summary>
    public enum TaskbarProgressBarState
    {
        /// <summary>Stops displaying progress and returns the button to its normal state.</summary>
        NoProgress = 0,

        /// <summary>The progress indicator does not grow in size, but cycles repeatedly along the length of the Taskbar button. This style is used to indicate that progress is happening, but the percentage of completion is unknown.</summary>
        Indeterminate = 0x1,

        /// <summary>Sets a regular, green progress indicator.</summary>
        Normal = 0x2,

        /// <summary>The progress indicator turns red to show that an error has occurred in one of the windows that is broadcasting progress.</summary>
        Error = 0x4,

        /// <summary>The progress indicator turns yellow to show that progress is currently stopped in one of the windows but can be resumed by the user. No error condition exists and nothing is preventing the progress from continuing.</summary>
        Paused = 0x8
    }

    /// <summary>
    /// HRESULT is a 32 bit value           |S|R|F|       C   |      Code           |
    /// S - Severity - indicates success/fail
    ///     0 - Success
    ///     1 - Fail(COERROR)
    /// R - reserved portion of the facility code, corresponds to NT's second severity bit.
    /// F - reserved portion of the facility code, corresponds to NT's C field.
    /// C - reserved portion of the facility code. Avoid using this field. Used to be R field
    /// Code - application-defined status code.
    /// </summary>
    public enum HResult
    {
        Ok = 0x0000,
        False = 0x0001,
        InvalidArguments = unchecked((int)0x80070057),
        OutOfMemory = unchecked((int)0x8007000E),
        NoInterface = unchecked((int)0x80004002),
        Fail = unchecked((int)0x80004005),
        ElementNotFound = unchecked((int)0x80070490),
        TypeElementNotFound = unchecked((int)0x8002802B),
        NoObject = unchecked((int)0x800401E5),
        Win32ErrorCanceled = 1223,
        Canceled = unchecked((int)0x800704C7),
        ResourceInUse = unchecked((int)0x800700AA),
        AccessDenied = unchecked((int)0x80030005)
    }

    // Define the structure as used by Windows
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct ThumbButton
    {
        /// <summary>Event value sent by the Taskbar when a ThumbButton is clicked.</summary>
        internal const int Clicked = 0x1800;

        /// <summary>Mask indicating which fields in the ThumbButton are valid.</summary>
        [MarshalAs(UnmanagedType.U4)]
        internal ThumbButtonMask Mask;

        /// <summary>An application-defined value that identifies the button. This value is returned to the application in the event of a button click.</summary>
        internal uint Id;

        /// <summary>
        /// Index into an image list indicating the image to use for the button.
        /// The image must be exactly 16x16 DIP
        /// (Device Independent Pixels. A DIP is a virtual pixel that is scaled at a fixed ratio. 
        /// At 100% DPI scaling 1 DIP=1 pixel, but at other scales DIPs may correspond to more pixels)
        /// </summary>
        internal uint Bitmap;

        /// <summary>Icon handle that provides the icon for the button. The image must be exactly 16x16 DPI.</summary>
        internal IntPtr Icon;

        /// <summary>An application-defined string associated with the button. This string is displayed in a tooltip when the taskbar button has focus.</summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        internal string Tip;

        /// <summary>Mask indicating the state and behavior options for the button.</summary>
        [MarshalAs(UnmanagedType.U4)]
        internal ThumbButtonOptions Flags;
    }
}

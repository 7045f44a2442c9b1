/*
 * TypeIdentifier matches this parameterless callback to the quit-event handler type in the COM
 * type library.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace iTunesLib
{
  [TypeIdentifier("9e93c96f-cf0d-43f6-8ba8-b807a3370712", "iTunesLib._IiTunesEvents_OnQuittingEventEventHandler")]
  public delegate void _IiTunesEvents_OnQuittingEventEventHandler();
}

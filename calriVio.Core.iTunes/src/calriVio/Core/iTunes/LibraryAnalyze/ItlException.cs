/*
 * Raised when the library file does not have the layout the reader expects; UnknownHohmException
 * derives from it.
 */
using System;
namespace calriVio.Core.iTunes.LibraryAnalyze
{
	public class ItlException : Exception
	{
		public ItlException(string message)
			: base(message)
		{
		}
	}
}

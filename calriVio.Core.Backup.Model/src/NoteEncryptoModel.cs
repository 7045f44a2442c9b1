/*
 * Groups byte arrays for a note's encryption and its asset's encryption; each is null until
 * assigned, and no lengths are checked.
 */
using System;

namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class NoteEncryptoModel
	{

		public byte[] CryptosaltBytes { get; set; }

		public byte[] InitializationVectorBytes { get; set; }

		public byte[] CryptotagBytes { get; set; }

		public byte[] CryptoWrappedKeyBytes { get; set; }

		public byte[] AssetInitializationVectorBytes { get; set; }

		public byte[] AssetCryptotagBytes { get; set; }
	}
}

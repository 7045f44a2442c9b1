/*
 * Hands out database ids for new tracks that no track of the device uses yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.Core.iPhoneData
{
    internal class IdGenerator
    {
        private readonly HashSet<long> _usedIds;
        private readonly Random _random = new Random();

        public IdGenerator(IPod iPod)
        {
            _usedIds = new HashSet<long>(iPod.ITunesDB?.TracksList?.Select(t => t.DBId) ?? Enumerable.Empty<long>());
        }

        public long GetNewDBId()
        {
            byte[] buffer = new byte[8];
            long id;
            do
            {
                _random.NextBytes(buffer);
                id = BitConverter.ToInt64(buffer, 0);
            } while (id == 0 || !_usedIds.Add(id));
            return id;
        }
    }
}

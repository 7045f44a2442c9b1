/*
 * Maps a table in which each row pairs Z_PK with a latitude range and a longitude range, and each
 * bound is a nullable double.
 */
using System;

namespace calriVio.DBv10.Entity.PhotoEntity
{
    public class Z_RT_GenericAsset_boundedByRect
    {
        public Int64 Z_PK { get; set; }           // INTEGER
        public double? ZLATITUDE_MIN { get; set; }           // REAL
        public double? ZLATITUDE_MAX { get; set; }           // REAL
        public double? ZLONGITUDE_MIN { get; set; }           // REAL
        public double? ZLONGITUDE_MAX { get; set; }           // REAL
    }
}

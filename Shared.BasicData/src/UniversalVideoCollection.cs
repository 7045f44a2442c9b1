/*
 * Group of videos with a type, path, category and kind.
 */
using System;
using System.Collections.Generic;

namespace Shared.BasicData
{
    [Serializable]
    public class UniversalVideoCollection : UniversalBase
    {
        public int Id { get; set; }

        public Enums.UniversalVideoType Type { get; set; }

        /// <summary>
        /// Has no initializer, so it is null until assigned, unlike the list properties of the
        /// other records.
        /// </summary>
        public List<UniversalVideo> Videos { get; set; }

        public string Path { get; set; }

        public string Category { get; set; }

        public string Kind { get; set; }
    }
}

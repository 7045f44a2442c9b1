/*
 * Root of every record type, holding the source-side objects each record came from and a Clone
 * hook that subclasses extend to copy their own fields.
 */
using System;

namespace Shared.BasicData
{
    [Serializable]
    public abstract class UniversalBase
    {
        /// <summary>
        /// Marked NonSerialized, so binary serialization drops it, while RiginalDataSerialized is
        /// kept.
        /// </summary>
        [NonSerialized]
        public object RiginalData;

        public object RiginalDataSerialized;

        public object RiginalMessageData;

        public virtual void Clone<TNew>(TNew tNew) where TNew : UniversalBase
        {
            var target = tNew as UniversalBase;
            target.RiginalData = this.RiginalData;
            target.RiginalDataSerialized = this.RiginalDataSerialized;
            target.RiginalMessageData = this.RiginalMessageData;
        }
    }
}

/*
 * Supplies an HMAC keyed with the given bytes as the pseudo-random function for PBKDF2. The
 * generic subclass fixes the HMAC type, and the base class builds that HMAC through a compiled
 * expression that calls the type's byte[] constructor, caching one delegate per type. HashSize is
 * reported in bytes, and Dispose releases the HMAC only once.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Cryptography;

namespace calriVio.Service.iTunesBackup.BackupDecryption.PBKDF2Library
{
    public sealed class HMACPseudoRandomFunction<T> : HMACPseudoRandomFunction where T : HMAC
    {
        public HMACPseudoRandomFunction(byte[] input)
            : base(typeof(T), input)
        {
        }
    }

    public abstract class HMACPseudoRandomFunction : IPseudoRandomFunction, IDisposable
    {
        private HMAC hmac;

        /// <summary>
        /// Static cache of compiled constructors keyed by HMAC type, shared by all instances.
        /// </summary>
        private static readonly Dictionary<Type, Func<byte[], HMAC>> constructors
            = new Dictionary<Type, Func<byte[], HMAC>>();

        private bool disposed;

        protected HMACPseudoRandomFunction(Type hmacType, byte[] input)
        {
            Func<byte[], HMAC> ctor = GetConstructor(hmacType);

            this.hmac = ctor(input);
        }

        /// <summary>
        /// Needs a public constructor taking byte[]; for HMACSHA256 the compiled delegate behaves
        /// like key =&gt; new HMACSHA256(key), and it is built once per type.
        /// </summary>
        protected Func<byte[], HMAC> GetConstructor(Type type)
        {
            Func<byte[], HMAC> ctor;

            if (!constructors.TryGetValue(type, out ctor))
            {
                var ctorInfo = type.GetConstructor(new[] { typeof(byte[]) });
                var paramExpr = Expression.Parameter(typeof(byte[]));
                ctor = Expression.Lambda<Func<byte[], HMAC>>(
                            Expression.New(ctorInfo, paramExpr), paramExpr).Compile();

                constructors.Add(type, ctor);
            }

            return ctor;
        }

        #region IPseudoRandomFunction Members

        public int HashSize
        {
            get
            {
                // HMAC.HashSize is in bits, so this gives 32 for HMACSHA256 and 20 for HMACSHA1.
                return this.hmac.HashSize / 8;
            }
        }

        public byte[] Transform(byte[] input)
        {
            return this.hmac.ComputeHash(input);
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (!this.disposed)
            {
                ((IDisposable)this.hmac).Dispose();
                this.hmac = null;
                this.disposed = true;
            }
        }

        #endregion
    }
}

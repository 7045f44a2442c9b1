/*
 * Stand-in for the Google sign-in (OAuth), which is not rebuilt here. The accounts this container
 * holds come from that sign-in; it refuses every account, so the container never holds one and
 * GetAccount finds none. Code asking for an account's data therefore finds no account signed in.
 */
using System.Diagnostics;

namespace Core.Google.Account
{
    public class AccountContainer
    {
        public static AccountContainer Instance { get; } = new AccountContainer();

        /// <summary>
        /// The signed-in account with this Google id; always null here, since sign-in is refused.
        /// </summary>
        public AccountAuth GetAccount(string googleId)
        {
            Trace.TraceInformation("Google sign-in refused: no signed-in account <" + googleId + ">.");
            return null;
        }
    }
}

/*
 * Declares an attribute for classes and constructors, usable several times on one target, with a
 * public AppleID field; its constructor only checks whether GlobalData.LoginTokenRecordL is null
 * or empty, then returns.
 */
using calriVio.Cloud.iCloudManage.Global;
using System;
using System.Linq;

namespace calriVio.Cloud.iCloudManage.Attribute
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor, AllowMultiple = true)]
    class LoginCheckAttribute : System.Attribute
    {
        public string AppleID;

        public LoginCheckAttribute()
        {
            if (GlobalData.LoginTokenRecordL == null || !GlobalData.LoginTokenRecordL.Any())
            {
                return;
            }
        }

    }
}

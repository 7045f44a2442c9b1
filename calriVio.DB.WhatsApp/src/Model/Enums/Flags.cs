/*
 * Six cases with fixed values 0 to 5, so a stored integer maps back to one name.
 */
using System;

namespace calriVio.DB.WhatsApp.Model.Enums
{
    public enum Flags
    {
        FaceImage = 0,  //界面上为照片
        Contacts = 1,   //名片
        Video = 2,
        Normal = 3,
        Doc_R = 4,
        Doc_S = 5
    }
}

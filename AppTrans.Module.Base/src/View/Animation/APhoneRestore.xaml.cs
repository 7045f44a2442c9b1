/*
 * Loads the WPF control's XAML, then sets the SourceIMG image from a resource chosen by the
 * integer source type passed to the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace AppTrans.Module.Base.View.Animation
{
    /// <summary>
    /// APhoneRestore.xaml 的交互逻辑
    /// </summary>
    public partial class APhoneRestore : UserControl
    {
        public APhoneRestore(int sourceType)
        {                       
            InitializeComponent();
            // This must run after InitializeComponent, which creates SourceIMG. The cases are
            // RestoreEnum values cast to int, and SetResourceReference is dynamic, so the image
            // follows the named resource if it is replaced.
            switch(sourceType)
            {
                case (int)PhoneBackupRestoreControl.RestoreEnum.AppTrans:
                    SourceIMG.SetResourceReference(Image.SourceProperty, "IMG_Ani_AppTrans");
                    break;
                case (int)PhoneBackupRestoreControl.RestoreEnum.IPhoneBackupFile:
                    SourceIMG.SetResourceReference(Image.SourceProperty, "IMG_Ani_iTunes");
                    break;
                case (int)PhoneBackupRestoreControl.RestoreEnum.WhatsAppData:
                    SourceIMG.SetResourceReference(Image.SourceProperty, "IMG_Ani_WhatsApp");
                    break;
                // Any other value leaves SourceIMG as the XAML sets it.
                default:
                    break;
            }
        }
    }
}

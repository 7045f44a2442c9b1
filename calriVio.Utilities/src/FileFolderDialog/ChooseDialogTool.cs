/*
 * Lets the user pick a folder (a backup or export location) with the system folder dialog.
 */
using System.Windows.Forms;

namespace calriVio.Utilities.FileFolderDialog
{
    public static class ChooseDialogTool
    {
        /// <summary>
        /// 选择文件夹，selectedPath为初始文件夹；取消时返回空字符串
        /// </summary>
        public static string OpenSelectFolderDialog(string selectedPath = "")
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = selectedPath ?? string.Empty })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : string.Empty;
            }
        }
    }
}

namespace AppTrans.Interactive.Enums.iOS
{
    /// <summary>
    /// The values are implicit, Remove 0, Set 1, AutoSet 2 and Verify 3. Set is chosen by the user
    /// and AutoSet is set automatically, so only Set needs the new-password input.
    /// </summary>
    public enum BackupPasswordOperationEnum
    {
        Remove,  //移除

        Set, //用户设置

        AutoSet, //自动设置

        Verify, //验证
    }
}

namespace AppTrans.Module.Transfer.Enums
{
    /// <summary>
    /// The direction chosen on the transfer home page.
    /// </summary>
    public enum SelectModule
    {
        Trans_To_Phone,
        Trans_To_PC
    }
}

namespace AppTrans.Module.Restore.Models
{
    /// <summary>
    /// A country of the phone-number picker; Code is its dialling code with a leading '+'.
    /// </summary>
    public class Country
    {
        public string Code { get; set; }
    }
}

namespace calriVio.Core.AndroidSupport.Communicate.WhatsApp.entity
{
    /// <summary>
    /// The reply to the storage-permission check; "available" is the answer.
    /// </summary>
    class CheckOpenStoragePermissionData
    {
        public bool available;
    }
}

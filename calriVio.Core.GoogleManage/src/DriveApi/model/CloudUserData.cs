namespace calriVio.Core.GoogleManage.DriveApi.model
{
    /// <summary>
    /// The signed-in user's profile; the property names are the userinfo response's JSON keys.
    /// </summary>
    public class CloudUserData
    {
        public string id { get; set; }

        public string email { get; set; }

        public string name { get; set; }

        public string picture { get; set; }
    }
}

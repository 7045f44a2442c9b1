namespace calriVio.Utilities.BuyLink
{
    /// <summary>
    /// Remembers which screen the user is on, for the purchase link; each home screen sets it
    /// when it is shown.
    /// </summary>
    public class BuyModelLinkManager
    {
        private static readonly BuyModelLinkManager _instance = new BuyModelLinkManager();

        private BuyModelLinkManager()
        {
        }

        public static BuyModelLinkManager GetInstance()
        {
            return _instance;
        }

        public BuyModelLinks BuyModelLinks { get; set; } = BuyModelLinks.None;
    }
}

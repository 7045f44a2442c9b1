namespace calriVio.Core.GoogleManage.Models
{
    public static class CalculateBlockNumbers
    {
        /// <summary>
        /// How many blocks of blockSize bytes a file of fileSize bytes takes, the last one possibly
        /// short: 600,000 bytes in blocks of 262,144 take 3; an empty file takes none.
        /// </summary>
        public static int GetBlockNumber(long fileSize, int blockSize)
        {
            return (int)((fileSize + blockSize - 1) / blockSize);
        }
    }
}

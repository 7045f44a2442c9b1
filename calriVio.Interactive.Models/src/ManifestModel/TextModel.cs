/*
 * Pairs a text value with a flag saying whether it is ASCII.
 */
namespace calriVio.Interactive.Models.ManifestModel
{
    public class TextModel
    {
        public string TextContent { get; set; }
        public bool IsASCII { get; set; }
    }
}

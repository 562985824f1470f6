/*
 * Title and colour of a tag; Color stays an unparsed string.
 */
namespace Quanelin.Serialization.ExternalServices
{
    public class Tag
    {
        public string Title { get; set; }
        public string Color { get; set; }
    }
}

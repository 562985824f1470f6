/*
 * Immutable pair of a value's Id and its Text, which only the constructor sets.
 */
namespace Quanelin.Serialization.ExternalServices.FaceRecognition
{
    public class Value
    {
        public Value(string id, string text)
        {
            Id = id;
            Text = text;
        }

        public string Id { get; private set; }
        public string Text { get; private set; }
    }
}

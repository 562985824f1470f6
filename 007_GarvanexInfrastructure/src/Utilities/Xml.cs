/*
 * Converts text to and from its XML-escaped form by passing it through the framework's XmlWriter
 * and XmlReader in fragment mode, so the escaping rules are those of System.Xml. The two methods
 * share no state and can be called in any order.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace Garvanex.Infrastructure.Utilities
{
    /// <summary>
    /// Xml Tools
    /// </summary>
    public static class Xml
    {
        /// <summary>
        /// Xmls decode.
        /// </summary>
        /// <param name="xmlEncodedValue">The XML encoded value.</param>
        /// <returns>System.String.</returns>
        public static string XmlDecode(string xmlEncodedValue)
        {
            // Fragment conformance lets the input be bare text with entity references and no root
            // element.
            var settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment };

            using (var stringReader = new StringReader(xmlEncodedValue))
            {
                using (var reader = XmlReader.Create(stringReader, settings))
                {
                    // The first Read moves to the first node; for escaped text that is a text
                    // node, and its Value is already unescaped, so "a &amp; b" gives "a & b".
                    reader.Read();
                    return reader.Value;
                }
            }
        }

        /// <summary>
        /// Xmls the encode.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        public static string XmlEncode(string value)
        {
            var settings = new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment };

            var stringBuilder = new StringBuilder();
            using (var xmlWriter = XmlWriter.Create(stringBuilder, settings))
            {
                // WriteString turns characters such as & and < into entity references.
                xmlWriter.WriteString(value);
            }

            // The builder is read only after the using block has disposed the writer, which
            // flushes the buffered text into it.
            return stringBuilder.ToString();
        }
    }
}

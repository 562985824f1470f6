using System;

namespace VELMERIX.Common
{
  /// <summary>
  /// What the data of a <see cref="DataUri"/> is.
  /// </summary>
  public enum DataUriType
  {
    /// <summary>
    /// The name of an image of the application's resources.
    /// </summary>
    ResourcePath,

    /// <summary>
    /// SVG markup.
    /// </summary>
    Svg
  }

  /// <summary>
  /// A data URI (RFC 2397) as a text keeps an image: "data:" and the media type of its kind, a comma,
  /// the data percent-encoded.
  /// </summary>
  public class DataUri
  {
    private const string Scheme = "data:";
    private const string ResourcePathMediaType = "application/x-resource-path";
    private const string SvgMediaType = "image/svg+xml";

    public DataUri()
    {
    }

    public DataUri(DataUriType type, string data)
    {
      Type = type;
      Data = data;
    }

    public DataUriType Type { get; private set; }

    public string Data { get; private set; }

    public static implicit operator string(DataUri uri)
    {
      return uri.GetUri();
    }

    public string GetUri()
    {
      string mediaType = Type == DataUriType.Svg ? SvgMediaType : ResourcePathMediaType;
      return Scheme + mediaType + "," + Uri.EscapeDataString(Data ?? string.Empty);
    }

    /// <summary>
    /// Takes the type and data of the text; false, leaving this unchanged, when it is no data URI
    /// of a known type.
    /// </summary>
    public bool TrySetUri(string uri)
    {
      if (uri == null || !uri.StartsWith(Scheme, StringComparison.OrdinalIgnoreCase))
      {
        return false;
      }

      int comma = uri.IndexOf(',');
      if (comma < 0)
      {
        return false;
      }

      string mediaType = uri.Substring(Scheme.Length, comma - Scheme.Length);
      DataUriType type;
      if (string.Equals(mediaType, ResourcePathMediaType, StringComparison.OrdinalIgnoreCase))
      {
        type = DataUriType.ResourcePath;
      }
      else if (string.Equals(mediaType, SvgMediaType, StringComparison.OrdinalIgnoreCase))
      {
        type = DataUriType.Svg;
      }
      else
      {
        return false;
      }

      Type = type;
      Data = Uri.UnescapeDataString(uri.Substring(comma + 1));
      return true;
    }
  }
}

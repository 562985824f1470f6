namespace VELMERIX.HttpApi
{
  /// <summary>
  /// Written as its number. Clients match on the values, so keep them.
  /// </summary>
  public enum HttpApiErrorCode
  {
    /// <summary>The body is no JSON of the expected shape (JsonParseError).</summary>
    JsonNotParsed = 1,

    /// <summary>A required parameter is absent (MissingRequestParameterErrorData).</summary>
    MissingRequestParameter = 2,

    /// <summary>A parameter's value can't be read (WrongRequestParameterValueErrorData).</summary>
    WrongRequestParameterValue = 3,

    /// <summary>No connected server has the identifier (UnknownServerIdErrorData).</summary>
    UnknownServerId = 4,

    /// <summary>The server has no channel with the identifier (UnknownChannelErrorData).</summary>
    UnknownChannelId = 5
  }
}

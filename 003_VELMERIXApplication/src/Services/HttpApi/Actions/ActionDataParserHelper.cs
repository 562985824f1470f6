/*
 * Turns query-style request data into a lower-cased key map and reads typed values from it,
 * recording each missing or malformed required value as an error on the shared
 * HttpApiJsonResponse. ParseActionParameters builds the map first; the other Parse* methods look
 * values up with TryGetOrNull, so an absent key arrives as null. Required readers add
 * MissingRequestParameter for an absent key and WrongRequestParameterValue, through CheckParsed,
 * for an unreadable one, and return false so the caller can stop. Every date reader here uses the
 * one fixed UTC text form of TryParseDateTime.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using VELMERIX.Common.Extensions;
using VELMERIX.HttpApi;
using Ralsavel.Diagnostics;

namespace VELMERIX.Application.Services.HttpApi.Actions
{
  public class ActionDataParserHelper
  {
    /// <summary>
    /// Splits on '&amp;' and then on '='. A pair with no '=' or with more than one, such as
    /// "a=b=c", is skipped. Keys are lower-cased but not unescaped, values are URL-unescaped, and a
    /// repeated key keeps its last value, so "Id=1&amp;id=2" gives id → 2.
    /// </summary>
    public static Dictionary<string, string> ParseActionParameters(string data)
    {
      Dictionary<string, string> actionParameters = new Dictionary<string, string>();
      foreach (string parameterPair in data.Split('&'))
      {
        string[] parameterSplit = parameterPair.Split('=');
        if (parameterSplit.Length == 2)
        {
          actionParameters[parameterSplit[0].ToLower()] = Uri.UnescapeDataString(parameterSplit[1]);
        }
      }

      return actionParameters;
    }

    /// <summary>
    /// Accepts only this shape: month, day, hour, minute and second with one or two digits, exactly
    /// three fraction digits, and literal T and Z. The styles read the text as UTC and return a UTC
    /// value; the assertion states that the result needs no further conversion.
    /// </summary>
    public static bool TryParseDateTime(string str, out DateTime time)
    {
      if (DateTime.TryParseExact(str, "yyyy-M-dTH:m:s.fffZ", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
      {
        Trace.Assert(time == time.ToUniversalTime());
        return true;
      }

      return false;
    }

    /// <summary>
    /// Gives null on any failure, including null input, so ParseOptionalDateTime can tell a parsed
    /// value from none.
    /// </summary>
    public static bool TryParseDateTime(string str, out DateTime? timeOptional)
    {
      timeOptional = TryParseDateTime(str, out DateTime time) ? (DateTime?)time : null;
      return timeOptional != null;
    }

    /// <summary>
    /// Anything bool.TryParse rejects, such as "1", "yes" or null, yields def.
    /// </summary>
    public static bool ParseBoolOrDefault(string str, bool def = false)
    {
      return !bool.TryParse(str, out bool result) ? def : result;
    }

    /// <summary>
    /// The text is wrapped in single quotes so Json.NET reads it as a JSON string and converts it
    /// to the enum. Any exception becomes WrongRequestParameterValue, and mode stays Live whenever
    /// false is returned.
    /// </summary>
    public static bool ParseViewMode(Dictionary<string, string> actionParameters, string key, HttpApiJsonResponse jsonResponse, out ViewMode mode)
    {
      mode = ViewMode.Live;
      string modeString = actionParameters.TryGetOrNull(key);
      if (modeString == null)
      {
        var errorData = new MissingRequestParameterErrorData { Name = key };
        jsonResponse.Errors.Add(new HttpApiResponseError { ErrorCode = HttpApiErrorCode.MissingRequestParameter, ErrorData = errorData });
        return false;
      }

      try
      {
        mode = Newtonsoft.Json.JsonConvert.DeserializeObject<ViewMode>($"'{modeString}'");
      }
      catch
      {
        var errorData = new WrongRequestParameterValueErrorData { Name = key, Value = modeString };
        jsonResponse.Errors.Add(new HttpApiResponseError { ErrorCode = HttpApiErrorCode.WrongRequestParameterValue, ErrorData = errorData });
        return false;
      }

      return true;
    }

    /// <summary>
    /// Adds no errors in any case. Absent or empty text gives Guid.Empty and returns true unless
    /// required. Unreadable text returns false only when required; otherwise it returns true with
    /// guid left Empty, the value Guid.TryParse sets on failure.
    /// </summary>
    public static bool ParseGuid(Dictionary<string, string> actionParameters, string key, HttpApiJsonResponse jsonResponse, out Guid guid, bool required = false)
    {
      guid = Guid.Empty;
      string guidValue = actionParameters.TryGetOrNull(key);
      if (string.IsNullOrEmpty(guidValue))
      {
        return !required;
      }

      if (!Guid.TryParse(guidValue, out guid) && required)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Reads a channel from query parameters: "id" (required), "serverid" (as ParseGuid reads it)
    /// and "presetindex" (-1 when absent or unreadable). A missing or unreadable id adds its error
    /// and returns false.
    /// </summary>
    public static bool ParseChannelData(Dictionary<string, string> actionParameters, HttpApiJsonResponse jsonResponse, ChannelData channelData)
    {
      if (!ParseInt(actionParameters, "id", jsonResponse, out channelData.Id))
      {
        return false;
      }

      // The result is ignored, so an absent or unreadable serverid leaves ServerId as Guid.Empty,
      // which CheckServerAndChannelIds treats as "any connected server".
      ParseGuid(actionParameters, "serverid", jsonResponse, out channelData.ServerId);
      if (!int.TryParse(actionParameters.TryGetOrNull("presetindex"), NumberStyles.Integer, CultureInfo.InvariantCulture, out channelData.PresetIndex))
      {
        channelData.PresetIndex = -1;
      }

      return true;
    }

    /// <summary>
    /// Reads "time" (required) and the optional bounds "starttime" and "endtime" in the
    /// TryParseDateTime form. A missing time or any unreadable value adds its error and returns
    /// false.
    /// </summary>
    public static bool ParsePlaybackTime(Dictionary<string, string> actionParameters, HttpApiJsonResponse jsonResponse, out DateTime time, out DateTime? startTime, out DateTime? endTime)
    {
      startTime = endTime = null;
      string timeString = actionParameters.TryGetOrNull("time");
      if (timeString == null)
      {
        var errorData = new MissingRequestParameterErrorData { Name = "time" };
        jsonResponse.Errors.Add(new HttpApiResponseError { ErrorCode = HttpApiErrorCode.MissingRequestParameter, ErrorData = errorData });
        time = default(DateTime);
        return false;
      }

      // The non-short-circuit & runs all three parsers, so one response lists every bad value;
      // with && an unreadable time would hide bad bounds.
      return CheckParsed("time", timeString, TryParseDateTime(timeString, out time), jsonResponse) &
        ParseOptionalDateTime(actionParameters, "starttime", jsonResponse, out startTime) &
        ParseOptionalDateTime(actionParameters, "endtime", jsonResponse, out endTime);
    }

    /// <summary>
    /// value is 0 after a missing key. Parsing uses the invariant culture and NumberStyles.Integer,
    /// so a sign and surrounding whitespace are allowed but "1,000" or "1.5" fail.
    /// </summary>
    private static bool ParseInt(Dictionary<string, string> actionParameters, string key, HttpApiJsonResponse jsonResponse, out int value)
    {
      value = 0;
      string valueString = actionParameters.TryGetOrNull(key);
      if (valueString == null)
      {
        var errorData = new MissingRequestParameterErrorData { Name = key };
        jsonResponse.Errors.Add(new HttpApiResponseError { ErrorCode = HttpApiErrorCode.MissingRequestParameter, ErrorData = errorData });
        return false;
      }

      return CheckParsed(key, valueString, int.TryParse(valueString, NumberStyles.Integer, CultureInfo.InvariantCulture, out value), jsonResponse);
    }

    private static bool ParseOptionalDateTime(Dictionary<string, string> actionParameters, string key, HttpApiJsonResponse jsonResponse, out DateTime? time)
    {
      string timeString = actionParameters.TryGetOrNull(key);
      // Order matters: a parse attempt first, then null text counts as absent and is accepted with
      // time null, and only present but unreadable text reaches CheckParsed with false to record
      // WrongRequestParameterValue.
      return TryParseDateTime(timeString, out time) || timeString == null || CheckParsed(key, timeString, false, jsonResponse);
    }

    private static bool CheckParsed(string key, string value, bool parsed, HttpApiJsonResponse jsonResponse)
    {
      if (!parsed)
      {
        var errorData = new WrongRequestParameterValueErrorData { Name = key, Value = value };
        jsonResponse.Errors.Add(new HttpApiResponseError { ErrorCode = HttpApiErrorCode.WrongRequestParameterValue, ErrorData = errorData });
      }

      return parsed;
    }
  }
}

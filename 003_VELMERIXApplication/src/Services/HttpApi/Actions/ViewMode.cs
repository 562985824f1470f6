/*
 * Live or playback view mode, which the StringEnumConverter writes to and reads from JSON as the
 * strings "live" and "playback".
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VELMERIX.Application.Services.HttpApi.Actions {
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ViewMode {
		[EnumMember(Value = "live")]
		Live,
		
		[EnumMember(Value = "playback")]
		Playback
    }
}

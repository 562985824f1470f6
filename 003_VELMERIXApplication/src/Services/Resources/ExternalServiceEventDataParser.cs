/*
 * Turns an external-service event's parsed data into event fields and a display message.
 * ParseEventData consumes the reserved entries for identifier, picture, tag colour and background
 * colour. It then discards every remaining key that starts with two underscores and builds the
 * message from what is left. The message builder is chosen by the event's service group type from
 * a table of three recognition formats, with a generic key: value listing for any other type. Each
 * specific format also falls back to the generic listing when its main entry is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Quanelin;
using Quanelin.Serialization.ExternalServices;
using VELMERIX.Application.Helpers;
using VELMERIX.Common.Extensions;

namespace VELMERIX.Application.Services.Resources
{
	internal class ExternalServiceEventDataParser
	{
		#region Public Methods

		public static void ParseEventData(ExternalServiceEvent e)
		{
			var dataDictionary = e.DataDictionary;

			// Removing reserved entries as they are read keeps them out of the message built
			// later.
			e.Identifier = dataDictionary.TryGetValueAndRemove("__ID");

			var imageDataUri = dataDictionary.TryGetValueAndRemove("PICTURE");
			if (imageDataUri != null)
				e.Image = DataUriBitmapDecoder.TryDecode(imageDataUri);

			var tagColor = dataDictionary.TryGetValueAndRemove("__TAG_COLOR");
			if (tagColor != null)
				e.TagColor = ExternalServiceColorParser.Parse(tagColor);

			var backgroundColor = dataDictionary.TryGetValueAndRemove("__BACKGROUND_COLOR");
			if (backgroundColor != null)
				e.BackgroundColor = ExternalServiceColorParser.Parse(backgroundColor);

			// Keys are copied with ToList first because removing entries while enumerating the
			// live key collection would throw.
			foreach (var key in dataDictionary.Keys.ToList())
			{
				if (key.Length >= 2 && key[0] == '_' && key[1] == '_')
					dataDictionary.Remove(key);
			}

			// Runs last so the message sees only the entries left after the reserved ones are
			// removed.
			e.Message = ParseMessage(e);
		}

		#endregion

		#region Private Fields

		private static readonly Dictionary<Guid, Func<ExternalServiceEventDataDictionary, string>> MessageParsers = new Dictionary<Guid, Func<ExternalServiceEventDataDictionary, string>>
		{
			{ KnownExternalServiceTypes.LicensePlateRecognition, ParseLicensePlateRecognitionMessage },
			{ KnownExternalServiceTypes.FaceRecognition, ParseFaceRecognitionMessage },
			{ KnownExternalServiceTypes.HitachiFaceRecognition, ParseHitachiFaceRecognitionMessage },
		};

		#endregion

		#region Private Methods

		private static string ParseMessage(ExternalServiceEvent e)
		{
			// Service group types not in the table use ParseGenericMessage.
			return MessageParsers.GetOrDefault(e.ServiceGroupType, ParseGenericMessage)(e.DataDictionary);
		}

		/// <summary>
		/// Example: an entry titled "Speed"/"Fast" and an entry from ":x" with an empty key give
		/// "Speed: Fast\nx". The order follows the dictionary's enumeration, and the final newline
		/// is trimmed.
		/// </summary>
		private static string ParseGenericMessage(ExternalServiceEventDataDictionary data)
		{
			var sb = new StringBuilder();
			foreach (var item in data)
			{
				var value = item.Value;

				if (value.KeyTitle.Length > 0)
					sb.AppendFormat("{0}: ", value.KeyTitle);

				sb.AppendFormat("{0}\n", value.ValueTitle);
			}

			if (sb.Length > 0)
				sb.Remove(sb.Length - 1, 1);

			return sb.ToString();
		}

		private static string ParseLicensePlateRecognitionMessage(ExternalServiceEventDataDictionary data)
		{
			// The camera entry is removed before the fallback too, so it never appears in this
			// format's message.
			data.Remove("CAMERA");

			var plateData = data.TryGet(KnownExternalServiceEventDataKeys.LicensePlateRecognition.Plate);
			if (plateData == null)
				return ParseGenericMessage(data);

			var sb = new StringBuilder();
			// Plate title, then INFO1 and INFO2 titles, in that order.
			sb.AppendLineOptional(plateData.ValueTitle);
			sb.AppendLineOptional(data.TryGetValueTitle("INFO1"));
			sb.AppendLineOptional(data.TryGetValueTitle("INFO2"));

			return sb.ToString();
		}

		private static string ParseFaceRecognitionMessage(ExternalServiceEventDataDictionary data)
		{
			data.Remove("CAMERA");

			var personData = data.TryGet(KnownExternalServiceEventDataKeys.FaceRecognition.Person);
			if (personData == null)
				return ParseGenericMessage(data);

			// Only the person's title is shown; all other entries are ignored.
			return personData.ValueTitle;
		}

		private static string ParseHitachiFaceRecognitionMessage(ExternalServiceEventDataDictionary data)
		{
			// Unlike the other two formats, the camera entry is kept here because it is part of
			// the message.
			var nameData = data.TryGet(KnownExternalServiceEventDataKeys.HitachiFaceRecognition.Name);
			if (nameData == null)
				return ParseGenericMessage(data);

			var name = nameData.ValueTitle;
			var gender = data.TryGetValueTitle(KnownExternalServiceEventDataKeys.HitachiFaceRecognition.Gender);
			var age = data.TryGetValueTitle(KnownExternalServiceEventDataKeys.HitachiFaceRecognition.Age);
			var camera = data.TryGetValueTitle(KnownExternalServiceEventDataKeys.HitachiFaceRecognition.Camera);

			// Missing gender, age or camera titles are null and format as empty text, so the
			// commas stay in place.
			return $"\"{name}\", {gender}, {age}, {camera}";
		}

		#endregion
	}
}

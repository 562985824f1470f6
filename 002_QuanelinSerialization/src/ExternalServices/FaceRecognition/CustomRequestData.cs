/*
 * Holds fixed report criteria names and known values, each paired with its localized text from
 * Resources. CriteriaNames gives the caption for a criterion name. KnownValues lists the allowed
 * values for the criteria that have a fixed set, and each of those lists starts with a None entry.
 */
using Quanelin.Serialization.Properties;
using System.Collections.Generic;

namespace Quanelin.Serialization.ExternalServices.FaceRecognition
{
    public class CustomRequestData
    {
        /// <summary>
        /// These name fields must stay above the dictionaries: static initializers run in text
        /// order, and a key that is still null at that point makes the dictionary initializer throw
        /// ArgumentNullException.
        /// </summary>
        public static readonly string AgeName = "Age";
        public static readonly string EthnicityName = "Ethnicity";
        public static readonly string GenderName = "Gender";
        public static readonly string SentimentName = "Sentiment";
        public static readonly string TagName = "Tag";
        public static readonly string TemperatureName = "Temperature";
        public static readonly string KnownTagIdentifier = "KnownRecognition";
        public static readonly string UnknownTagIdentifier = "UnknownRecognition";

        /// <summary>
        /// Resource strings are read once, when the type is initialized, so the stored captions
        /// don't follow a later change of culture. Ethnicity has no caption here.
        /// </summary>
        public static IReadOnlyDictionary<string, string> CriteriaNames = new Dictionary<string, string>()
        {
            { TagName, Resources.STR_Category_Tag },
            { GenderName, Resources.STR_Category_Gender },
            { SentimentName, Resources.STR_Category_Sentiment },
            { TemperatureName, Resources.STR_Category_Temperature },
            { AgeName, Resources.STR_Category_Age },
        };

        /// <summary>
        /// Only Gender, Ethnicity and Sentiment have fixed lists; Tag, Temperature and Age have
        /// none. Id holds the fixed value text, such as "Female", and Text holds its caption.
        /// </summary>
        public static IReadOnlyDictionary<string, Value[]> KnownValues = new Dictionary<string, Value[]>()
        {
            { GenderName, new [] {
                new Value("None", Resources.STR_None),
                new Value("Female", Resources.STR_Gender_Female),
                new Value("Male", Resources.STR_Gender_Male) }
            },
            { EthnicityName, new [] {
                new Value("None", Resources.STR_None),
                new Value("AfricanAmerican", Resources.STR_ExternalServiceReportsViewModel_Ethnicity_AfricanAmerican),
                new Value("Indian", Resources.STR_ExternalServiceReportsViewModel_Ethnicity_Indian),
                new Value("Asian", Resources.STR_ExternalServiceReportsViewModel_Ethnicity_Asian),
                new Value("Caucasian", Resources.STR_ExternalServiceReportsViewModel_Ethnicity_Caucasian) }
            },
            { SentimentName, new [] {
                new Value("None", Resources.STR_None),
                new Value("Anger", Resources.STR_ExternalServiceReportsViewModel_Sentiment_Anger),
                new Value("Disgust", Resources.STR_ExternalServiceReportsViewModel_Sentiment_Disgust),
                new Value("Fear", Resources.STR_ExternalServiceReportsViewModel_Sentiment_Fear),
                new Value("Happiness", Resources.STR_ExternalServiceReportsViewModel_Sentiment_Happiness),
                new Value("Neutral", Resources.STR_ExternalServiceReportsViewModel_Sentiment_Neutral),
                new Value("Sadness", Resources.STR_ExternalServiceReportsViewModel_Sentiment_Sadness),
                new Value("Surprise", Resources.STR_ExternalServiceReportsViewModel_Sentiment_Surprise),
                }
            }
        };
    }
}

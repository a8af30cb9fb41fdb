/*
 * Converts EmployeeActivity to and from JSON by reflection over its public instance properties.
 * Each property is written under its own name, and every TimeSpan property becomes a whole number
 * of minutes and back. Reading builds a new object and copies only the JSON properties whose names
 * match a property exactly.
 */
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using DORLALIA.Services.Foundation.EmployeeManagement;

namespace ElvoRa.Converters
{
    /// <summary>
    /// This class is used to control the serialization of EmployeeActivity objects, since the StartTime and EndTime need to 
    /// be serialized and returned as just minutes.
    /// </summary>
    public class EmployeeActivityConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            EmployeeActivity activity = value as EmployeeActivity;
            writer.WriteStartObject();
            foreach (var prop in typeof(EmployeeActivity).GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                if (prop.PropertyType == typeof(TimeSpan))
                {
                    writer.WritePropertyName(prop.Name);
                    // Convert.ToInt16 rounds TotalMinutes to the nearest whole number, with ties
                    // to even. For example, 1:30:40 is 90.67 minutes and is written as 91, and a
                    // span over 32767 minutes throws OverflowException.
                    serializer.Serialize(writer, Convert.ToInt16(((TimeSpan)(prop.GetValue(activity))).TotalMinutes));
                }
                else
                {
                    writer.WritePropertyName(prop.Name);
                    serializer.Serialize(writer, prop.GetValue(activity));
                }
            }
            writer.WriteEndObject();
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The whole JSON object is loaded first. existingValue is ignored, and properties
            // missing from the JSON keep EmployeeActivity's constructor values.
            var jsonProperties = JObject.Load(reader).Properties().ToList();
            EmployeeActivity objectValue = new EmployeeActivity();
            foreach (JProperty jProp in jsonProperties)
            {
                foreach (var prop in typeof(EmployeeActivity).GetProperties(BindingFlags.Instance | BindingFlags.Public))
                {
                    // Matching is exact and case-sensitive, so a JSON name whose first letter is
                    // lower case matches no property and is skipped.
                    if (jProp.Name == prop.Name)
                    {
                        // A minutes value such as 90 becomes a TimeSpan of 1:30. Other values go
                        // through Convert.ChangeType, which works for JValue primitives but throws
                        // for nested objects or arrays.
                        if (prop.PropertyType == typeof(TimeSpan))
                            prop.SetValue(objectValue, TimeSpan.FromMinutes(Convert.ToInt16(jProp.Value)));
                        else
                            prop.SetValue(objectValue, Convert.ChangeType(jProp.Value, prop.PropertyType));
                    }
                }
            }
            return objectValue;
        }
        /// <summary>
        /// Only the exact EmployeeActivity type matches; derived types are not handled by this
        /// converter.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(EmployeeActivity);
        }
    }
}

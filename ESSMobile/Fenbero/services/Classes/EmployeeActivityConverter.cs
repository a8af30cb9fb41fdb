/*
 * Converts EmployeeActivity to and from JSON by reflecting over its public instance properties and
 * using each property's own name as the JSON key. TimeSpan properties are stored as a whole number
 * of minutes instead of the default TimeSpan string. Every other property goes through the
 * serializer on write and through Convert.ChangeType on read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DORLALIA.Services.Foundation.EmployeeManagement;

namespace Fenbero.services.Classes
{
    public class EmployeeActivityConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {

            EmployeeActivity ea = value as EmployeeActivity;

            writer.WriteStartObject();

            var ret = typeof(EmployeeActivity).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (PropertyInfo pi in ret)
            {
                if (pi.PropertyType == typeof(TimeSpan))
                {
                    writer.WritePropertyName(pi.Name);
                    // TotalMinutes is rounded to a short, so 1h30m is written as 90; anything past
                    // 32767 minutes makes Convert.ToInt16 throw.
                    serializer.Serialize(writer, Convert.ToInt16(((TimeSpan)pi.GetValue(ea)).TotalMinutes));
                }
                else
                {
                    writer.WritePropertyName(pi.Name);
                    serializer.Serialize(writer, pi.GetValue(ea));
                }

            }
            writer.WriteEndObject();
        }

        public override object ReadJson(JsonReader reader, Type objectType,
                                        object existingValue, JsonSerializer serializer)
        {
            List<JProperty> jp = JObject.Load(reader).Properties().ToList();

            EmployeeActivity ea = new EmployeeActivity();

            foreach (var rr in jp)
            {
                foreach (PropertyInfo pi in typeof(EmployeeActivity).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Names must match exactly, including case. JSON keys with no matching
                    // property are skipped, and properties absent from the JSON keep the values
                    // the constructor gives them.
                    if (rr.Name ==pi.Name)
                    {
                        if (pi.PropertyType == typeof(TimeSpan))
                        {
                            // This reverses the write side, so 90 becomes a TimeSpan of 1h30m.
                            pi.SetValue(ea, new TimeSpan(0, Convert.ToInt16(rr.Value), 0));
                        }
                        else
                        {
                            pi.SetValue(ea, Convert.ChangeType(rr.Value, pi.PropertyType));
                        }
                    }
                }
            }
            return ea;

        }

        public override bool CanRead { get { return true; } }
        public override Boolean CanConvert(Type objectType)
        {
            // The type must match exactly, so subclasses of EmployeeActivity are not handled by
            // this converter.
            return objectType == typeof(EmployeeActivity);
        }
    }


}

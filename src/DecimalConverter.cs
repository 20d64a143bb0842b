/*
 * Reads a named property by reflection and converts its boxed decimal value to float.
 */
using System;
namespace FenneRa
{
    public class DecimalConverter
    {
        public static float Convert(object obj, string propertyName) {
            var value = obj.GetType().GetProperty(propertyName).GetValue(obj, null);
            return (float)(Decimal) value;
        }
    }
}

using System;
namespace FenneRa
{
    public class DecimalConverter
    {
        public static float Convert(object obj, string var) {
            Type type = obj.GetType();
            var value = type.GetProperty(var).GetValue(obj, null);
            // The property value must be exactly a boxed decimal for this unboxing cast.
            return (float)(Decimal) value;
        }
    }
}

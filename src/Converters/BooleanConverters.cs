/*
 * Two WPF binding converters: one folds several bound values into a single bool that is true only
 * when all of them are true, and the other inverts a bool in both binding directions.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace TalraVex.Converters
{
    //Converter for multibinding
    public class TrueForAllToBoolean : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null, DependencyProperty.UnsetValue or any non-bool value counts as false, and an
            // empty values array yields true.
            return values.All(v => v is bool && (bool)v);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Sends the same value back to every source.
            return Array.ConvertAll(targetTypes, t => value);
        }
    }

    //Converter for IsEnabled, IsSelected and other Binded bool property
    public class BooleanNotToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}

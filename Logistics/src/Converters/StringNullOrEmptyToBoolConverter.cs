/*
 * One-way binding converter that yields true only for a string holding non-whitespace text.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace Logistics.Converters;

public class StringNullOrEmptyToBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // A non-string value becomes null here, so an int 5 converts to false.
        var v = value as string;
        return !string.IsNullOrWhiteSpace(v);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}

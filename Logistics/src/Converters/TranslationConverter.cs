/*
 * One-way binding converter that looks up a bound string key through a translator taken from the
 * app's service provider. When the lookup gives nothing, the original text is returned, and blank
 * or non-string values pass through unchanged.
 */
using System;
using System.Globalization;
using Microsoft.Maui.Controls;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Logistics.Converters;

public class TranslationConverter : IValueConverter
{
    /// <summary>
    /// Resolved once per converter instance; creating the converter throws
    /// InvalidOperationException if no ITranslator is registered.
    /// </summary>
    private readonly ITranslator _translator = GetTranslator();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var v = value as string;
        // Returns the original object rather than v, so a non-string value keeps its type.
        if (string.IsNullOrWhiteSpace(v)) return value;

        var translation = _translator?.GetTranslation(v);

        if (!string.IsNullOrEmpty(translation)) return translation;

        return v;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    private static ITranslator GetTranslator()
    {
        return App.ServiceProvider.GetService<ITranslator>() ?? throw new InvalidOperationException("Translator is not registered");
    }
}

/*
 * Observable base for model wrappers; it keeps the translator passed at construction for use by
 * derived classes.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Logistics.Models;

public class BaseDtoExt : ObservableObject
{
    public ITranslator Translator { get; }

    public BaseDtoExt(ITranslator translator)
    {
        Translator = translator;
    }   
}

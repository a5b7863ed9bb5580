/*
 * Exposes a form's uid, name, config form uid, and a main and an alternate SAP menu entry.
 */
using PrineVia.Global;

namespace PrineVia.Core;

public interface IStandalone
{
    public string FormUid { get; }

    public string FormName { get; }

    public string ConfigFormUid { get; }

    public SapMenuIdEnum MenuEntry { get; }

    public SapMenuIdEnum AltMenuEntry { get; }
}

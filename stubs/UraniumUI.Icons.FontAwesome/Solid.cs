// Stand-in for UraniumUI.Icons.FontAwesome: written from how the app calls it; the glyph strings of
// the Font Awesome solid icons the app shows (font family "FASolid"; the font file itself is not here).
namespace UraniumUI.Icons.FontAwesome;

public static class Solid
{
    public const string Barcode = "\uf02a";
    public const string Qrcode = "\uf029";
    public const string Minus = "\uf068";
    public const string SquarePlus = "\uf0fe";
}

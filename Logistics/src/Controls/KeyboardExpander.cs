/*
 * Declares a Label subclass that adds no members or behaviour of its own.
 */
using Microsoft.Maui.Controls;
using System.Runtime.CompilerServices;

namespace Logistics.Controls;

public class KeyboardExpander : Label
{
}

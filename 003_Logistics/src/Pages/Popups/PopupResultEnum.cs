using Mopups.Interfaces;
using Mopups.Pages;

namespace Logistics.Pages.Popups
{
    public enum PopupResultEnum
    {
        Abort,
        MainButton,
        SecondaryButton,
    }
}

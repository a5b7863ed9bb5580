
/*
 * Names the ways a popup can end: aborted, main or secondary button, or cancelled.
 */
namespace Logistics.Pages.Popups
{
    public enum PopupResultEnum
    {
        Abort,
        MainButton,
        SecondaryButton,
        Cancel,
    }
}

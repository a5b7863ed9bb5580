/*
 * Picks the view for each list button row from that row's template type. The templates are built
 * once in the constructor and shared by all rows. Any type not matched falls back to the
 * multi-line view.
 */
using System.Net.NetworkInformation;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace Logistics.Controls
{
    public class ListButtonSelector : DataTemplateSelector
    {
        public DataTemplate ListButtonMultiLineTemplate { get; set; }
        public DataTemplate ListButtonSingleLineTemplate { get; set; }
        public DataTemplate ListButtonSingleLineNegativTemplate { get; set; }
        public DataTemplate ListButtonCallToActionTemplate { get; set; }
        public DataTemplate ListButtonLabelLineTemplate { get; set; }
        public DataTemplate ListButtonCopyLineTemplate { get; set; }

        /// <summary>
        /// Five of the six templates are filled here. LabelLine stays null unless it is assigned
        /// from outside.
        /// </summary>
        public ListButtonSelector()
        {
            ListButtonMultiLineTemplate = new DataTemplate(typeof(ListButtonMultiLineView));
            ListButtonSingleLineTemplate = new DataTemplate(typeof(ListButtonSingleLineView));
            ListButtonSingleLineNegativTemplate = new DataTemplate(typeof(ListButtonSingleLineNegativView));
            ListButtonCallToActionTemplate = new DataTemplate(typeof(ListButtonCallToActionView));
            ListButtonCopyLineTemplate = new DataTemplate(typeof(ListButtonCopyLineView));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The item must be a ListButtonCell. Any other type throws InvalidCastException, and a
            // null item fails when the next line reads its template type.
            var listButtonCell = (ListButtonCell)item;

            switch (listButtonCell.ListButtonTemplate)
            {
                case ListButtonTemplateTypeEnum.SingleLine: return ListButtonSingleLineTemplate;
                case ListButtonTemplateTypeEnum.SingleLineNegativ: return ListButtonSingleLineNegativTemplate;
                case ListButtonTemplateTypeEnum.CallToAction: return ListButtonCallToActionTemplate;
                case ListButtonTemplateTypeEnum.CopyLine: return ListButtonCopyLineTemplate;
                case ListButtonTemplateTypeEnum.MultiLine: return ListButtonMultiLineTemplate;
                // While LabelLineTemplate is unset, label rows use the multi-line view.
                case ListButtonTemplateTypeEnum.LabelLine: return ListButtonLabelLineTemplate ?? ListButtonMultiLineTemplate;
            }
            // Reached by any enum value the switch does not list.
            return ListButtonMultiLineTemplate;
        }
    }
}

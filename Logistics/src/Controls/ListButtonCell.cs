/*
 * Holds the data behind one row of a button list: template and button type, title, description,
 * amount, image size and colour, an async command and a copy flag. Values come from the
 * constructors or the public setters, and nothing here raises change notifications. The image
 * source is derived from the button type rather than simply stored.
 */
using CommunityToolkit.Mvvm.Input;

namespace Logistics.Controls
{
    public class ListButtonCell
    {
        private string imageSource;

        public int ImageSize { get; set; } = 25;

        public Color DescriptionColor { get; set; } = Color.FromHex("#2B2B2B");

        public ListButtonCell()
        {
           
        }

        /// <summary>
        /// Image size stays at its default of 25 here; only the four-argument constructor below
        /// sets it.
        /// </summary>
        public ListButtonCell(ListButtonTemplateTypeEnum listButtonTemplate, ListButtonTypeEnum listButtonType, string title)
        {
            ListButtonTemplate = listButtonTemplate;
            ListButtonType = listButtonType;
            Title = title;
        }       
        public ListButtonCell(ListButtonTemplateTypeEnum listButtonTemplate, ListButtonTypeEnum listButtonType, int imageSize, string title) : this()
        {
            ListButtonTemplate = listButtonTemplate;
            ListButtonType = listButtonType;
            ImageSize = imageSize;
            Title = title;
        }

        public string Id { get; set; }

        public ListButtonTemplateTypeEnum ListButtonTemplate { get; set; }

        public ListButtonTypeEnum ListButtonType { get; set; }     

        public string ImageSource
        {
            get
            {
                // Any type except Select returns its enum name and ignores a stored value; Select
                // returns the stored value, which is null if never set.
                if (ListButtonType != ListButtonTypeEnum.Select)
                {
                    return ListButtonType.ToString();
                }
                else return imageSource;
            }
            set
            {
                imageSource = value;
            }
        }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Amount { get; set; }

        public IAsyncRelayCommand CallToActionCommand { get; set; }

        public bool CanCopy { get; set; }

    }
}

namespace Logistics;

public enum ListButtonTemplateTypeEnum
{
    //GridTreeview 
    MultiLine = 0,

    //Grid and Treeview
    SingleLine = 1,
    CallToAction = 2,
    LabelLine = 3,
    CopyLine = 4,

    //For NotificationPage
    SingleLineNegativ = 5,
}

// Stands in for office.dll (Microsoft.Office.Core): the one enum the ribbon designer code names.
namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }
}

/*
 * Names the storage format of resources, held in one byte.
 */
namespace Localizer.Model
{
    public enum FormatType : byte
    {
        Unknow = 0x00,

        Resx = 0x01,

        Excel = 0x02,

        Folder = 0x03,
    }
}

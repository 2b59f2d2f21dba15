/*
 * Holds one enum member's name, integer value and description text.
 */
namespace Log.AddIn.Model
{
    public class EnumModel
    {
        public string Description { get; set; }

        public string EnumName { get; set; }

        public int EnumValue { get; set; }
    }
}

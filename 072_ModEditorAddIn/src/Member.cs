/*
 * Enums naming member categories and which field, name or value, a validation concerns.
 */
namespace ModEditor.AddIn
{
    public enum MemberTypeEnum
    {
        ControlParameter = 0,
        MachineParameter = 1,
        InPort = 2,
        OutPort = 3,
        Dyn = 4,
        NormalMember = 5,
    }

    enum ValidationField
    {
        Name = 0,
        Value = 1,
    }
}

/*
 * Opens the USB communication singleton with an empty controller list before each test. One test
 * writes a drive parameter and reads it back by the same assortment and number. The other checks
 * the registration info.
 */
using ServoDriverRS232;
using Xunit;

public class DriveTests
{
    public DriveTests()
    {
        Assert.True(USBCommunicate.m_Instance.Open(new ControllerInfo[0]));
    }

    [Fact]
    public void WrittenParameterIsReadBack()
    {
        var communication = new ParameterCommunication();
        Assert.True(communication.SendValue(new ParameterEntry { Assortment = 3, No = 7, Value = -4711 }));

        var read = new ParameterEntry { Assortment = 3, No = 7 };
        Assert.True(communication.ReceiveValue(read));
        Assert.Equal(-4711, read.Value);
    }

    [Fact]
    public void RegistrationIsRefused()
    {
        var manager = new RegisrerManager();
        Assert.True(manager.GetDriverRegInfo());
        // The serial number reads back as 13 bytes. Register returns false, and the counter reads
        // 0 after an update.
        Assert.Equal(13, manager.DriverSn.Length);

        Assert.False(manager.Register(new byte[20]));
        Assert.True(manager.UpdateRegCounter());
        Assert.Equal(0, manager.RegCounter);
    }
}

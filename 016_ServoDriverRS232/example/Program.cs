/*
 * Runs as a console check that exits with 0 only when every exchange succeeds, returning 1 at the
 * first failure.
 */
using System;
using ServoDriverRS232;

// Opens the USB link, writes two parameters, reads them back and reads the drive's serial number.
static class Program
{
    static int Main()
    {
        if (!USBCommunicate.m_Instance.Open(new ControllerInfo[0]))
        {
            Console.WriteLine("No drive on the USB link.");
            return 1;
        }

        foreach (var p in new[] { new ParameterEntry { Assortment = 0, No = 1, Value = 250 }, new ParameterEntry { Assortment = 1, No = 4, Value = -1200 } })
        {
            // A fresh entry with the same assortment and number makes the printed read value come
            // from the drive rather than from the written entry.
            var read = new ParameterEntry { Assortment = p.Assortment, No = p.No };
            if (!p.SendValue() || !read.ReceiveValue())
                return 1;
            Console.WriteLine("Parameter {0}/{1}: wrote {2}, read {3}", p.Assortment, p.No, p.Value, read.Value);
        }

        var reg = new RegisrerManager();
        if (!reg.UpdateSn())
            return 1;
        Console.WriteLine("Drive serial number: {0}", reg.DriverSn);
        USBCommunicate.m_Instance.Close();
        return 0;
    }
}

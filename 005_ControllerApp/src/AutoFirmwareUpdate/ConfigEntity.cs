/*
 * Holds one catalogue entry, parsed field by field from text and checked for completeness before
 * use.
 */
using System;
using System.IO;

namespace ControllerApp.AutoFirmwareUpdate
{
    internal class ConfigEntity
    {
        private string controllerName;
        public string ControllerName { get { return this.controllerName; } }

        /// <summary>
        /// Nullable backing fields let Verify tell a field that was never read from one read as
        /// zero. The public getters return 0 for a missing field.
        /// </summary>
        private byte? majorVersion;
        public byte MajorVersion { get { return this.majorVersion ?? 0; } }

        private byte? minorVersion;
        public byte MinorVersion { get { return this.minorVersion ?? 0; } }

        private byte? buildVersion;
        public byte BuildVersion { get { return this.buildVersion ?? 0; } }

        private int? force;
        public int Force { get { return this.force ?? 0; } }

        /// <summary>
        /// Sets one field from its element name. The version fields must parse as 0 to 255 and
        /// Force as an int, otherwise Parse throws. Any unknown name throws InvalidDataException.
        /// </summary>
        public void Read(string field, string value) 
        {
            if (field == "Controller")
                this.controllerName = value;
            else if (field == "MajorVersion")
                this.majorVersion = byte.Parse(value);
            else if (field == "MinorVersion")
                this.minorVersion = byte.Parse(value);
            else if (field == "BuildVersion")
                this.buildVersion = byte.Parse(value);
            else if (field == "Force")
                this.force = int.Parse(value);
            else
                throw new InvalidDataException();
        }

        /// <summary>
        /// Builds the firmware file name from the fields, e.g. C1, 2, 3, 4 give
        /// "C1-FPGA-R2.3.4.hexex". Throws while any field is missing.
        /// </summary>
        public string FileName 
        {
            get {
                if (Verify())
                    return string.Format("{0}-FPGA-R{1}.{2}.{3}.hexex",ControllerName, MajorVersion, MinorVersion, BuildVersion);
                else
                    throw new Exception();
            } 
        }
        /// <summary>
        /// Throws unless all five fields have been read.
        /// </summary>
        public void Check()
        {
            if (!Verify())
                throw new Exception();
        }

        private bool Verify() 
        {
            if (this.controllerName == null || this.majorVersion == null || this.minorVersion == null || this.buildVersion == null || this.force == null)
                return false;
            return true;
        }
    }
}

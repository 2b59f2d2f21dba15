/*
 * Stores per-controller axis settings in an XML file with a Controllers root. Under the root sit
 * Controller elements keyed by a Type attribute, and each holds Axe children with six numeric
 * values. AxisConfigXML is bound to one controller type and one file path at construction. Read
 * and Write each create the file with an empty root if it is absent, then find the first
 * Controller whose Type matches case-insensitively. Read turns that section's Axe elements into
 * AxeConfig values, while Write replaces the section with the given list and saves, leaving other
 * controllers' sections in place.
 */
using System;
using System.Xml.Linq;
using System.Linq;
using System.IO;
using System.Collections.Generic;

namespace AxisConfigLibrary
{
    public enum Encoder : byte { Incremental = 0, Absolute = 1 }

    /// <summary>
    /// Holds the six stored values for one axis. Fields are set only in the constructor, and a
    /// default instance holds zeros everywhere, which is also what Read yields for any value it
    /// cannot parse.
    /// </summary>
    public struct AxeConfig
    {
        long lastTotaPulses;
        long commandPPR;
        long encoderPPR;
        long encoderDirection;
        long rotateMode;
        long axisDirection;

        public long LastTotaPulses { get { return lastTotaPulses; } }
        public long CommandPPR { get { return commandPPR; } }
        public long EncoderPPR { get { return encoderPPR; } }
        public long EncoderDirection { get { return encoderDirection; } }
        public long RotateMode { get { return rotateMode; } }
        public long AxisDirection { get { return axisDirection; } }

        public AxeConfig(long lastTotaPulses, long commandPPR, long encoderPPR, long encoderDirection, long rotateMode, long axisDirection)
        {
            this.lastTotaPulses = lastTotaPulses;
            this.commandPPR = commandPPR;
            this.encoderPPR = encoderPPR;
            this.encoderDirection = encoderDirection;
            this.rotateMode = rotateMode;
            this.axisDirection = axisDirection;
        }
    }

    public class AxisConfigXML
    {
        private readonly string configFile;
        private readonly string controllerType;

        /// <summary>
        /// Read and Write share these element and attribute names, and Read looks children up by
        /// these exact names. Renaming one makes existing files unreadable for that value.
        /// </summary>
        private readonly string RootTag = "Controllers";
        private readonly string ControllerTag = "Controller";
        private readonly string ControllerTypeTag = "Type";
        private readonly string AxeTag = "Axe";
        private readonly string AxeLastTotaPulsesTag = "LastTotaPulses";
        private readonly string AxeCommandPPRTag = "CommandPPR";
        private readonly string AxeEncoderPPRTag = "EncoderPPR";
        private readonly string AxeEncoderDirectionTag = "EncoderDirection";
        private readonly string AxeRotateModeTag = "RotateMode";
        private readonly string AxeAxisDirectionTag = "AxisDirection";

        /// <summary>
        /// The default path is relative, so it resolves against the process's current working
        /// directory, not the assembly location.
        /// </summary>
        public AxisConfigXML(string controllerType_, string configFile_ = "./SimulatorAxeConfig.xml")
        {
            controllerType = controllerType_;
            configFile = configFile_;
        }

        public string ConfigFile { get { return this.configFile; } }
        public string ControllerType { get { return this.controllerType; } }

        /// <summary>
        /// Overwrites any existing file with just the declaration and an empty Controllers root,
        /// discarding every stored controller. Read and Write call it only when the file is absent.
        /// </summary>
        public void CreateConfigFile()
        {
            XDocument doc;

            doc = new XDocument(
                    new XDeclaration("1.0", "utf-8", "yes"),
                    new XElement(RootTag));

            doc.Save(ConfigFile);
        }

        public bool Read(out List<AxeConfig> AxeConfigs)
        {
            AxeConfigs = new List<AxeConfig>();

            if (!File.Exists(ConfigFile))
            {
                CreateConfigFile();
            }

            XElement root = XElement.Load(ConfigFile);
            if (root == null)
                root = new XElement(RootTag);

            var rents = root.Elements();

            // Both sides are lower-cased, so a stored Type of "SIM" matches controller type "sim",
            // and only the first match is used. Every Controller element needs a Type attribute,
            // because the lambda reads its Value directly.
            var result = root.Elements(ControllerTag).Where(ele => ele.Attribute(ControllerTypeTag).Value.ToLower().Equals(ControllerType.ToLower())).FirstOrDefault();
            if (result == null)
                return false;

            var resAxes = result.Elements(AxeTag).Select(ele => ele);
            if (resAxes == null)
                return false;

            foreach (var resAxe in resAxes)
            {
                if (resAxe.Name != AxeTag)
                    continue;

                long lastTotaPulses = 0;
                long commandPPR = 0;
                long encoderPPR = 0;
                long encoderDirection = 0;
                long rotateMode = 0;
                long axisDirection = 0;

                // TryParse leaves 0 on failure, so a value such as "12a" reads as 0 without an
                // error. Each of the six child elements must exist, since the result of Element is
                // dereferenced without a check.
                long.TryParse(resAxe.Element(AxeLastTotaPulsesTag).Value, out lastTotaPulses);
                long.TryParse(resAxe.Element(AxeCommandPPRTag).Value, out commandPPR);
                long.TryParse(resAxe.Element(AxeEncoderPPRTag).Value, out encoderPPR);
                long.TryParse(resAxe.Element(AxeEncoderDirectionTag).Value, out encoderDirection);
                long.TryParse(resAxe.Element(AxeRotateModeTag).Value, out rotateMode);
                long.TryParse(resAxe.Element(AxeAxisDirectionTag).Value, out axisDirection);

                AxeConfigs.Add(new AxeConfig(lastTotaPulses, commandPPR, encoderPPR, encoderDirection, rotateMode, axisDirection));
            }

            // Returns false both when no matching controller exists and when it has no Axe
            // children, and the out list is empty in either case.
            return (AxeConfigs.Count > 0);
        }

        public void Write(ref List<AxeConfig> AxeConfigs)
        {
            // An empty list returns early, so it neither creates the file nor clears an existing
            // section.
            if (AxeConfigs.Count == 0)
                return;

            if (!File.Exists(ConfigFile))
            {
                CreateConfigFile();
            }

            XElement root = XElement.Load(ConfigFile);
            if (root == null)
                root = new XElement(RootTag);

            var rents = root.Elements();

            // Uses the same case-insensitive lookup as Read. Removing the old section before
            // appending means a write replaces the controller's axes rather than merging them, so
            // writing two axes over a stored three leaves two.
            var result = root.Elements(ControllerTag).Where(ele => ele.Attribute(ControllerTypeTag).Value.ToLower().Equals(ControllerType.ToLower())).FirstOrDefault();
            if (result != null)
            {
                result.Remove();
            }

            XElement coXML = new XElement(ControllerTag, new XAttribute(ControllerTypeTag, ControllerType));

            foreach (AxeConfig axis in AxeConfigs)
            {
                // Children are written in a fixed order, but Read finds them by name, so nothing
                // depends on that order.
                XElement ltpXML = new XElement(AxeLastTotaPulsesTag, axis.LastTotaPulses.ToString());
                XElement pprXML = new XElement(AxeCommandPPRTag, axis.CommandPPR.ToString());
                XElement eppXML = new XElement(AxeEncoderPPRTag, axis.EncoderPPR.ToString());
                XElement edXML = new XElement(AxeEncoderDirectionTag, axis.EncoderDirection.ToString());
                XElement rmXML = new XElement(AxeRotateModeTag, axis.RotateMode.ToString());
                XElement adXML = new XElement(AxeAxisDirectionTag, axis.AxisDirection.ToString());

                XElement axeXML = new XElement(AxeTag, ltpXML, pprXML, eppXML, edXML, rmXML, adXML);
                coXML.Add(axeXML);
            }

            // The rebuilt section is appended at the end of the root, so after a write this
            // controller sits behind the others. Read finds it by Type, so the order does not
            // matter there.
            root.Add(coXML);
            root.Save(ConfigFile);
        }
    }
}

/*
 * Wraps one of five board models behind a single interface. The constructor maps a type name to a
 * flag and builds only the matching model. Every member then forwards to it by testing IsLD5S,
 * IsLD5D, IsLD5E and IsLD5E_04 in that order, with LD5E_08 as the fallback. Callers create it with
 * a type name and then use Initialize, the package writers, the port, axis and queue properties,
 * and Uninitialize. ExInPorts and ExOutPorts come only from the LD5D model and are null for the
 * others.
 */
using System;
using System.Collections.Generic;

namespace Simulator
{
    class Lambda
    {
        /// <summary>
        /// Only the field chosen by the constructor is assigned; the other four stay null for the
        /// life of the object.
        /// </summary>
        private LD5D       Lambda_LD5D;
        private LD5S       Lambda_LD5S;
        private LD5E       Lambda_LD5E;
        private LD5E_04    Lambda_LD5E_04;
        private LD5E_08    Lambda_LD5E_08;

        /// <summary>
        /// The comparison is ordinal and case-sensitive; any other name, including null or
        /// "LD5E-08", sets no flag and selects the LD5E_08 model.
        /// </summary>
        public Lambda(string typeName)
        {
            if (string.Equals(typeName, "LD5S"))
            {
                // The else-if chain sets at most one flag, so the flags are mutually exclusive.
                IsLD5S = true;
            }
            else if(string.Equals(typeName,"LD5D"))
            {
                IsLD5D = true;
            }
            else if (string.Equals(typeName, "LD5E"))
            {
                IsLD5E = true;
            }
            else if (string.Equals(typeName, "LD5E-04"))
            {
                IsLD5E_04 = true;
            }

            // The same flag order as the name matching picks which model to build, and every model
            // gets the same five constructor arguments.
            if (IsLD5S)
            {
                Lambda_LD5S = new LD5S(5, 28, 8, 1, 1);
            }
            else if(IsLD5D)
            {
                Lambda_LD5D = new LD5D(5, 28, 8, 1, 1);
            }
            else if (IsLD5E)
            {
                Lambda_LD5E = new LD5E(5, 28, 8, 1, 1);
            }
            else if (IsLD5E_04)
            {
                Lambda_LD5E_04 = new LD5E_04(5, 28, 8, 1, 1);
            }
            else
            {
                // Reached for every name not matched above, so the LD5E_08 model is the default.
                Lambda_LD5E_08 = new LD5E_08(5, 28, 8, 1, 1);
            }
        }

        /// <summary>
        /// These flags must stay as the constructor left them, because forwarding picks the field
        /// by flag and the fields for other types are null.
        /// </summary>
        public bool IsLD5S
        {
            get;
            set;
        }

        public bool IsLD5D
        {
            get;
            set;
        }

        public bool IsLD5E
        {
            get;
            set;
        }

        public bool IsLD5E_04
        {
            get;
            set;
        }

        /// <summary>
        /// Returns whatever the selected model's Initialize reports; the wrapper adds no state of
        /// its own.
        /// </summary>
        public bool Initialize()
        {
            if (IsLD5S)
            {
                return Lambda_LD5S.Initialize();
            }
            else if (IsLD5D)
            {
                return Lambda_LD5D.Initialize();
            }
            else if (IsLD5E)
            {
                return Lambda_LD5E.Initialize();
            }
            else if (IsLD5E_04)
            {
                return Lambda_LD5E_04.Initialize();
            }
            else
            {
                return Lambda_LD5E_08.Initialize();
            }
        }

        /// <summary>
        /// Forwards to the selected model; nothing is cleared here, so the wrapper keeps its model
        /// and flags afterwards.
        /// </summary>
        public void Uninitialize()
        {
            if (IsLD5S)
            {
                 Lambda_LD5S.Uninitialize();
            }
            else if (IsLD5D)
            {
                Lambda_LD5D.Uninitialize();
            }
            else if (IsLD5E)
            {
                Lambda_LD5E.Uninitialize();
            }
            else if(IsLD5E_04)
            {
                Lambda_LD5E_04.Uninitialize();
            }
            else
            {
                Lambda_LD5E_08.Uninitialize();
            }
        }

        /// <summary>
        /// Passes the package unchanged to the selected model and returns its result; this wrapper
        /// does no checking of its own.
        /// </summary>
        public bool EnsureUpWrite(byte[] package)
        {
            //whether the lambda type is LD5S,LD5D,LD5E,LD5E_04,LD5E_08
            if (IsLD5S)
            {
                return Lambda_LD5S.EnsureUpWrite(package);
            }
            else if (IsLD5D)
            {
                return Lambda_LD5D.EnsureUpWrite(package);
            }
            else if (IsLD5E)
            {
                return Lambda_LD5E.EnsureUpWrite(package);
            }
            else if (IsLD5E_04)
            {
                return Lambda_LD5E_04.EnsureUpWrite(package);
            }
            else
            {
                return Lambda_LD5E_08.EnsureUpWrite(package);
            }
        }

        /// <summary>
        /// Same forwarding as EnsureUpWrite, for the down direction.
        /// </summary>
        public bool EnsureDownWrite(byte[] package)
        {
            if (IsLD5S)
            {
                return Lambda_LD5S.EnsureDownWrite(package);
            }
            else if (IsLD5D)
            {
                return Lambda_LD5D.EnsureDownWrite(package);
            }
            else if (IsLD5E)
            {
                return Lambda_LD5E.EnsureDownWrite(package);
            }
            else if (IsLD5E_04)
            {
                return Lambda_LD5E_04.EnsureDownWrite(package);
            }
            else
            {
                return Lambda_LD5E_08.EnsureDownWrite(package);
            }
        }

        /// <summary>
        /// Reports the selected model's error state, read at the moment of the call.
        /// </summary>
        public bool IsError
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.IsError;
                }
                else if (IsLD5D)
                {
                    return Lambda_LD5D.IsError;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.IsError;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.IsError;
                }
                else
                {
                    return Lambda_LD5E_08.IsError;
                }
            }
        }

        /// <summary>
        /// Returns what the selected model's InPorts gives; this wrapper makes no copy of its own.
        /// </summary>
        public bool[] InPorts
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.InPorts;
                }
                else if (IsLD5D)
                {
                    return Lambda_LD5D.InPorts;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.InPorts;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.InPorts;
                }
                else
                {
                    return Lambda_LD5E_08.InPorts;
                }
            }
        }

        /// <summary>
        /// Output counterpart of InPorts, forwarded the same way.
        /// </summary>
        public bool[] OutPorts
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.OutPorts;
                }
                else if (IsLD5D)
                {
                    return Lambda_LD5D.OutPorts;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.OutPorts;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.OutPorts;
                }
                else
                {
                    return Lambda_LD5E_08.OutPorts;
                }
            }
        }

        /// <summary>
        /// Only the LD5D model has extended ports; every other type gets null, so callers must
        /// check before indexing.
        /// </summary>
        public bool[] ExInPorts
        {
            get
            {
                if (IsLD5D)
                {
                    return Lambda_LD5D.ExInPorts;
                }
                // Reached for LD5S, LD5E, LD5E_04 and the LD5E_08 fallback.
                return null;
            }
        }

        /// <summary>
        /// Same rule as ExInPorts: null unless the type is LD5D.
        /// </summary>
        public bool[] ExOutPorts
        {
            get
            {
                if (IsLD5D)
                {
                    return Lambda_LD5D.ExOutPorts;
                }

                return null;
            }
        }

        /// <summary>
        /// Axis objects of the selected model; each carries its own pulse accumulator and
        /// zero-signal hold state.
        /// </summary>
        public Axis[] Axes
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.Axes;
                }
                else if (IsLD5D)
                {

                    return Lambda_LD5D.Axes;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.Axes;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.Axes;
                }
                else
                {
                    return Lambda_LD5E_08.Axes;
                }
            }
        }

        /// <summary>
        /// Hand wheels of the selected model, forwarded like the other arrays.
        /// </summary>
        public HandWheel[] HandWheels
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.HandWheels;
                }
                else if (IsLD5D)
                {

                    return Lambda_LD5D.HandWheels;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.HandWheels;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.HandWheels;
                }
                else
                {
                    return Lambda_LD5E_08.HandWheels;
                }
            }
        }

        /// <summary>
        /// Integer values exposed by the model under the AVCs name, forwarded unchanged.
        /// </summary>
        public int[] AVCs
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.AVCs;
                }
                else if (IsLD5D)
                {
                    return Lambda_LD5D.AVCs;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.AVCs;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.AVCs;
                }
                else
                {
                    return Lambda_LD5E_08.AVCs;
                }
            }
        }

        /// <summary>
        /// Port object of the selected model for the up direction; the wrapper holds no port of its
        /// own.
        /// </summary>
        public PhoenixPort UpPort
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.UpPort;
                }
                else if (IsLD5D)
                {
                    return Lambda_LD5D.UpPort;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.UpPort;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.UpPort;
                }
                else
                {
                    return Lambda_LD5E_08.UpPort;
                }
            }
        }

        /// <summary>
        /// Down-direction counterpart of UpPort.
        /// </summary>
        public PhoenixPort DownPort
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.DownPort;
                }
                else if (IsLD5D)
                {
                    return Lambda_LD5D.DownPort;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.DownPort;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.DownPort;
                }
                else
                {
                    return Lambda_LD5E_08.DownPort;
                }
            }
        }

        /// <summary>
        /// Forwards the selected model's queue of PulsePackage objects, each a parsed pulse command
        /// carrying a serial number.
        /// </summary>
        public Queue<PulsePackage> m_PulseQueue
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.m_PulseQueue;
                }
                else if (IsLD5D)
                {
                    return Lambda_LD5D.m_PulseQueue;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.m_PulseQueue;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.m_PulseQueue;
                }
                else
                {
                    return Lambda_LD5E_08.m_PulseQueue;
                }
            }
        }

        /// <summary>
        /// Forwards the selected model's m_ListSN list of unsigned values.
        /// </summary>
        public List<uint> m_ListSN
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.m_ListSN;
                }
                else if (IsLD5D)
                {
                    return Lambda_LD5D.m_ListSN;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.m_ListSN;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.m_ListSN;
                }
                else
                {
                    return Lambda_LD5E_08.m_ListSN;
                }
            }
        }

        /// <summary>
        /// Count reported by the selected model, read at the moment of the call.
        /// </summary>
        public uint NumofLosingMessage
        {
            get
            {
                if (IsLD5S)
                {
                    return Lambda_LD5S.NumofLosingMessage;
                }
                else if (IsLD5D)
                {
                    return Lambda_LD5D.NumofLosingMessage;
                }
                else if (IsLD5E)
                {
                    return Lambda_LD5E.NumofLosingMessage;
                }
                else if (IsLD5E_04)
                {
                    return Lambda_LD5E_04.NumofLosingMessage;
                }
                else
                {
                    return Lambda_LD5E_08.NumofLosingMessage;
                }
            }
        }

        /// <summary>
        /// Passes a name built here to the model; because each name is a fresh local, any change
        /// the model makes through ref is discarded. The LD5E_04 branch passes "LD5E_04" with an
        /// underscore, while the constructor matched "LD5E-04".
        /// </summary>
        public void ProcessConfigAxeInfo()
        {
            if (IsLD5S)
            {
                string strLambdaType = "LD5S";
                Lambda_LD5S.ProcessConfigAxeInfo(ref strLambdaType);
            }
            else if (IsLD5D)
            {
                string strLambdaType = "LD5D";
                Lambda_LD5D.ProcessConfigAxeInfo(ref strLambdaType);
            }
            else if (IsLD5E)
            {
                string strLambdaType = "LD5E";
                Lambda_LD5E.ProcessConfigAxeInfo(ref strLambdaType);
            }
            else if (IsLD5E_04)
            {
                string strLambdaType = "LD5E_04";
                Lambda_LD5E_04.ProcessConfigAxeInfo(ref strLambdaType);
            }
            else
            {
                string strLambdaType = "LD5E_08";
                Lambda_LD5E_08.ProcessConfigAxeInfo(ref strLambdaType);
            }
        }

        /// <summary>
        /// Forwards to the selected model with no name argument, unlike ProcessConfigAxeInfo.
        /// </summary>
        public void ProcessRecordAxeInfo()
        {
            if (IsLD5S)
            {
                Lambda_LD5S.ProcessRecordAxeInfo();
            }
            else if (IsLD5D)
            {
                Lambda_LD5D.ProcessRecordAxeInfo();
            }
            else if (IsLD5E)
            {
                Lambda_LD5E.ProcessRecordAxeInfo();
            }
            else if (IsLD5E_04)
            {
                Lambda_LD5E_04.ProcessRecordAxeInfo();
            }
            else
            {
                Lambda_LD5E_08.ProcessRecordAxeInfo();
            }
        }
    }
}

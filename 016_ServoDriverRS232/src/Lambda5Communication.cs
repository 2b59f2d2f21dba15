// Stand-in for the USB link to the Lambda5 servo drive (a device with its USB driver, not here): one
// plain drive is attached. It takes each sent frame (length, axis, command, data, checksum), answers it
// in the same layout with a status byte before the checksum, and holds its parameters by category and
// number: writes go to the live values, reads return them, the EEP read returns the stored copy (taken
// from the live values by ParamterFlushToEeprom). Its serial number (11/15, 11/16), registration counter
// (11/22) and coded remaining time (11/23, none left) are read-only. Registration is refused (status
// 0x80), as is every command it does not know; a frame with a wrong checksum gets no answer.
using System;
using System.Collections.Generic;

namespace ServoDriverRS232
{
    public class Lambda5Communication
    {
        private const int SystemCategory = 11;
        private readonly Dictionary<int, int> live = new Dictionary<int, int>();
        private readonly Dictionary<int, int> eep = new Dictionary<int, int>();
        private byte[] reply;

        public Lambda5Communication(USBCommunicate owner)
        {
            // Serial number 202405170 / 0001, never registered, no time left (TimeDecode gives 0).
            eep[Key(SystemCategory, 15)] = 202405170;
            eep[Key(SystemCategory, 16)] = 1;
            eep[Key(SystemCategory, 22)] = 0;
            eep[Key(SystemCategory, 23)] = 0x55550000;
            foreach (var p in eep) live[p.Key] = p.Value;
        }

        private bool isOpen;

        public bool Open(ControllerInfo[] info)
        {
            return isOpen = CheckUSBInsert();
        }

        public void Close()
        {
            isOpen = false;
            reply = null;
        }

        public bool CheckUSBInsert()
        {
            return GetUSBDeviceNumber() > 0;
        }

        public int GetUSBDeviceNumber()
        {
            return 1;
        }

        public void SetTimeout(int readTimeout, int writeTimeout)
        {
        }

        public bool Send(DataBlockBufferWrite buffer)
        {
            if (!isOpen)
                return false;
            byte[] frame = buffer.Buffer;
            int length = buffer.Length;
            byte sum = 0;
            for (int i = 0; i < length; i++)
                sum += frame[i];
            // A damaged frame is dropped; the host's read then times out.
            reply = length >= 4 && sum == 0 && frame[0] == length - 4 ? Answer(frame, length) : null;
            return true;
        }

        public bool Receive(DataBlockBufferRead buffer)
        {
            if (!isOpen || reply == null)
                return false;
            Array.Copy(reply, buffer.Buffer, Math.Min(reply.Length, buffer.Buffer.Length));
            reply = null;
            return true;
        }

        public void FlushBuffer()
        {
            reply = null;
        }

        private static int Key(int category, int no)
        {
            return (category & 0xFF) << 8 | (no & 0xFF);
        }

        private int Get(Dictionary<int, int> table, int key)
        {
            int value;
            table.TryGetValue(key, out value);
            return value;
        }

        private byte[] Answer(byte[] frame, int length)
        {
            byte command = frame[2];
            var data = new DataBlockBufferWrite();
            byte status = 0;
            int key = length >= 6 ? Key(frame[3], frame[4]) : 0;
            lock (live)
            {
                if (command == CommunicationCodes.ReadParamter)
                    data.WriteInt32(Get(live, key));
                else if (command == CommunicationCodes.ReadParamterEep)
                    data.WriteInt32(Get(eep, key));
                else if (command == CommunicationCodes.WriteParamter && frame[3] != SystemCategory)
                    live[key] = BitConverter.ToInt32(frame, 5);
                else if (command == CommunicationCodes.ReadParamterProperty)
                {
                    data.WriteByte(frame[3]);
                    data.WriteByte(frame[4]);
                    data.WriteInt32(Get(live, key));
                    data.WriteInt32(int.MinValue);
                    data.WriteInt32(int.MaxValue);
                    // Bit 8: read-only.
                    data.WriteInt16((short)(frame[3] == SystemCategory ? 1 << (int)ParameterEntry.ParameterAttrBit.Readonly : 0));
                }
                else if (command == CommunicationCodes.ParamterFlushToEeprom)
                    foreach (var p in live) eep[p.Key] = p.Value;
                else
                    status = 0x80;
            }

            var answer = new DataBlockBufferWrite(data.Length + 5);
            answer.WriteByte((byte)(data.Length + 1));
            answer.WriteByte(frame[1]);
            answer.WriteByte(command);
            for (int i = 0; i < data.Length; i++)
                answer.WriteByte(data.Buffer[i]);
            answer.WriteByte(status);
            answer.WriteCheckSum();
            return answer.Buffer;
        }
    }
}

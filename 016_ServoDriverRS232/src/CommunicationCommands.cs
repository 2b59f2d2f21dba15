/*
 * Builds, once per process on first use, a registry holding one instance of every concrete class
 * in this assembly that carries the command attribute directly. Entries are keyed by each
 * instance's Command byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServoDriverRS232
{
    public static class CommunicationCommands
    {
        private static Dictionary<int, DataBlock> commands;

        static CommunicationCommands()
        {
            commands = new Dictionary<int, DataBlock>();

            foreach (Type type in typeof(CommunicationCommands).Assembly.GetTypes())
            {
                // The attribute is looked up without inheritance, so an untagged subclass of a
                // tagged block is skipped. Activator needs a public parameterless constructor. Two
                // blocks with the same Command byte make Add throw, which fails the static
                // constructor.
                if (!type.IsAbstract && type.IsDefined(typeof(CommuicationCommandAttribute), false))
                {
                    DataBlock dataBlock = Activator.CreateInstance(type) as DataBlock;
                    if (dataBlock != null)
                    {
                        commands.Add(dataBlock.Command, dataBlock);
                    }
                }
            }
        }

        /// <summary>
        /// 读取指令
        /// </summary>
        /// <returns></returns>
        public static DataBlock[] GetCommands()
        {
            return commands.Values.ToArray();
        }
    }
}

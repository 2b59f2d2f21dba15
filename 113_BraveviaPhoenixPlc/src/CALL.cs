/*
 * An instruction that queues a callback on the executer's major dispatcher each time EN is set
 * true. If Path is a prefixed Phoenix path, the callback writes Boolean.TrueString to that Boolean
 * member. Otherwise it calls the Lua function named by Path with no arguments.
 */
using System;
using System.Threading;
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.Plc
{
    [Instruction]
    public class CALL
    {
        public CALL()
        {
            callback = (o) =>
            {
                if (isPhoenixPath)
                {
                    if (accessorObj != null)
                    {
                        accessorObj.Value = Boolean.TrueString;
                    }
                }
                else
                    LuaRuntime.MainLua.CallFunction(this.Path, null);
            };
        }

        private IAccessorObject accessorObj;

        private bool isPhoenixPath;
        private readonly System.Threading.SendOrPostCallback callback;

        private string path;
        public string Path
        {
            get { return path; }
            set
            {
                value = PLC.TransferToPrefix_G(value);
                // The accessor is resolved only once; later assignments only change the stored
                // path. A member that is not Boolean stops the executer and reports an error.
                if (accessorObj == null && value.StartsWith(PLC.GetPrefix_G()))
                {
                    accessorObj = AccessorObjectFactory.GetAccessorObject(value);
                    if (accessorObj.MemberType != typeof(Boolean))
                    {
                        PLCExecuter.Instance.Terminate();
                        PLC.Error("PLC: CALL指令仅支持Boolean类型");
                    }

                    isPhoenixPath = true;
                }
                path = value;
            }
        }

        public bool EN
        {
            set
            {
                // Setting EN false does nothing, and EN has no getter.
                if (value)
                {
                    PLCExecuter.Instance.MajorDispatcher.Push(callback, "CALL " + Path);
                }
            }
        }
    }
}

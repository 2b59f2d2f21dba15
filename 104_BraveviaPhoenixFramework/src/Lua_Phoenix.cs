using System;
using LuaNet;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Phoenix Lua库
    /// </summary>
    public class Lua_Phoenix : LuaLibarayBase
    {
        private readonly PhoenixLuaAccess phoenix = new PhoenixLuaAccess();

        public Lua_Phoenix(NLua lua)
            : base(lua)
        {
        }

        #region 方法
        /// <summary>
        /// 获取凤凰路径值
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public object GetPhoenix(string path)
        {
            return phoenix.GetPhoenixValue(path);
        }

        /// <summary>
        /// 设置凤凰路径值
        /// </summary>
        /// <param name="path"></param>
        /// <param name="value"></param>
        [LuaFunction]
        public void SetPhoenix(string path, object value)
        {
            phoenix.SetPhoenixValue(path, value);
        }

        /// <summary>
        /// 添加凤凰路径项
        /// </summary>
        /// <param name="path"></param>
        /// <param name="value"></param>
        [LuaFunction]
        public void AddPhoenix(string path, object value)
        {
            phoenix.AddPhoenixValue(path, value);
        }

        /// <summary>
        /// 对凤凰路径进行处理
        /// </summary>
        /// <param name="path"></param>
        /// <param name="fName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        [LuaFunction]
        public object CallPhoenix(string path, string fName, params object[] args)
        {
            // The second argument is passed as true only here, unlike GetPhoenix.
            object o = phoenix.GetPhoenixValue(path, true);
            if (o == null)
            {
                return null;
            }

            Type type = o.GetType();

            LuaObject list = new LuaObject(null, fName);

            // Slot 0 holds the target object and the script arguments follow from slot 1, so
            // UnitRun receives the target first.
            list.TryAddIndex(0, o);

            for (var i = 0; i < args.Length; i++)
            {
                list.TryAddIndex(i + 1, args[i]);
            }

            // The method is looked up on the runtime type of the resolved value, not on a declared
            // type.
            return LuaDynamicHelper.UnitRun(list, type, fName);
        }

        /// <summary>
        /// 检查凤凰路径是否可用
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        [LuaFunction]
        public int CheckTranslate(string path)
        {
            return phoenix.CheckPath(path);
        }

        /// <summary>
        /// 更新对象对应的值
        /// </summary>
        /// <param name="path"></param>
        [LuaFunction]
        public void Update(string path)
        {
            phoenix.UpdateObject(path);
        }

        /// <summary>
        /// 指针转换
        /// </summary>
        /// <param name="p">指针</param>
        /// <returns>数值</returns>
        [LuaFunction]
        private int PointerToInt(object p)
        {
            // This is a direct unbox, so it only succeeds when p is a boxed int; any other type
            // throws.
            return (int)p;
        }
        #endregion
    }
}

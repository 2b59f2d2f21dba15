/*
 * Gives Lua scripts functions that run a Lua callback, cast to Func<object, object> and called
 * with one argument. The callback runs either through JalnevanService.SynchronizingObject or on a
 * TaskFactory task. Other functions attach Lua callbacks to .NET events found by reflection.
 * Subscriptions live in eventHandleDict, keyed by the object path before the last dot, with one
 * ActionEntity per full event path, so UnRegisterEventHandler must be given the same eventPath
 * string that RegisterEventHandler received. CreateEventDelegate turns each parameterless Action
 * into a compiled delegate of the event's own handler type, so it can be attached with
 * EventInfo.AddEventHandler.
 */
using LuaNet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// Lua 回呼函式庫
    /// </summary>
    public class Lua_Callback : LuaLibarayBase
    {
        public Lua_Callback(NLua lua)
            : base(lua)
        {
            tf = new TaskFactory();
            eventHandleDict = new Dictionary<string, List<ActionEntity>>();
        }

        /// <summary>
        /// 回呼工廠
        /// </summary>
        private TaskFactory tf;

        /// <summary>
        /// 事件訂閱清單
        /// </summary>
        private Dictionary<string, List<ActionEntity>> eventHandleDict;

        [LuaFunction]
        public void SendMajor(object luaFunction, object para)
        {
            // When marshalling is needed, a task performs the blocking Invoke, so the Lua caller
            // returns at once while the callback still runs on the synchronizing thread. With no
            // SynchronizingObject the comparison is false and the callback runs inline.
            if (JalnevanService.SynchronizingObject?.InvokeRequired == true)
            {
                this.tf.StartNew((o) =>
                 {
                     JalnevanService.SynchronizingObject?.Invoke(((Func<object, object>)luaFunction), new object[] { para });
                 }, null);
            }
            else
            {
                ((Func<object, object>)luaFunction)(para);
            }
        }
        [LuaFunction]
        public void PostMajor(object luaFunction, object para)
        {
            if (JalnevanService.SynchronizingObject?.InvokeRequired == true)
            {
                // Uses the same routing as SendMajor, but BeginInvoke only queues the call, so the
                // task does not wait for the callback either.
                this.tf.StartNew((o) =>
                {
                    JalnevanService.SynchronizingObject?.BeginInvoke(((Func<object, object>)luaFunction), new object[] { para });
                }, null);
            }
            else
            {
                ((Func<object, object>)luaFunction)(para);
            }
        }
        [LuaFunction]
        public void PostTask(object luaFunction, object para)
        {
            // The callback always runs on a task from the factory, never through the synchronizing
            // object.
            this.tf.StartNew((o) =>
            {
                ((Func<object, object>)luaFunction)(para);
            }, null);
        }
        [LuaFunction]
        public bool RegisterEventHandler(string eventPath, object luaFunction, object para)
        {
            // Registration from Lua always uses the synchronous form, so the handler calls Invoke
            // when marshalling is required and calls the function inline otherwise.
            return this.DoRegisterEventHandler(eventPath, luaFunction, para, true);
        }
        private bool DoRegisterEventHandler(string eventPath, object luaFunction, object para, bool isSync)
        {
            string key, path;
            // Splits at the last dot: "a.b.Click" gives key "a.b" and event "Click". "Click" or
            // ".Click" (p is -1 or 0) gives an empty key and the whole string as the event name.
            int p = eventPath.LastIndexOf('.');
            if (p > 0)
            {
                key = eventPath.Substring(0, p);
                path = eventPath.Substring(p + 1);
            }
            else
            {
                key = "";
                path = eventPath;
            }
            List<ActionEntity> entities;
            if (!this.eventHandleDict.TryGetValue(key, out entities))
            {
                entities = this.eventHandleDict[key] = new List<ActionEntity>();
            }
            // An entry with the same eventPath and the same Lua function is left as it is, and
            // true is still returned. The para of an existing entry changes only when the function
            // changes.
            var entity = entities.FirstOrDefault(o => o.EventPath == eventPath);
            if (entity == null)
            {
                // An empty key resolves events on Phoenix.G. Any other key must name an object
                // that Phoenix.GetObject returns, and path must name a public or non-public
                // instance event of that object's runtime type.
                var instance = string.IsNullOrEmpty(key)
                    ? Phoenix.G : Phoenix.GetObject(key);
                var ei = instance.GetType().GetEvent(path, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                // The para value is captured here, so every raise of the event passes the value
                // given at registration, whatever the event's own arguments were.
                Action a = isSync
                    ? () => { if (JalnevanService.SynchronizingObject.InvokeRequired) JalnevanService.SynchronizingObject.Invoke(((Func<object, object>)luaFunction), new[] { para }); else ((Func<object, object>)luaFunction)(para); }
                    : (Action)(() => JalnevanService.SynchronizingObject.BeginInvoke((Func<object, object>)luaFunction, new[] { para }));
                var action = this.CreateEventDelegate(ei, a);
                ei.AddEventHandler(instance, action);
                entities.Add(new ActionEntity()
                {
                    EventInfo = ei,
                    EventPath = eventPath,
                    Action = action,
                    Instance = instance,
                    LuaFunction = luaFunction
                });
            }
            else if (!object.Equals(entity.LuaFunction, luaFunction))
            {
                // The new delegate is built before the old one is removed, and the old one is
                // removed before the new one is added, so the event never calls both functions.
                // Storing it in entity.Action lets UnRegisterEventHandler remove the delegate that
                // is actually attached.
                entity.LuaFunction = luaFunction;
                Action a = isSync
                    ? () => { if (JalnevanService.SynchronizingObject.InvokeRequired) JalnevanService.SynchronizingObject.Invoke(((Func<object, object>)luaFunction), new[] { para }); else ((Func<object, object>)luaFunction)(para); }
                    : (Action)(() => JalnevanService.SynchronizingObject.BeginInvoke((Func<object, object>)luaFunction, new[] { para }));
                var action = this.CreateEventDelegate(entity.EventInfo, a);
                entity.EventInfo.RemoveEventHandler(entity.Instance, entity.Action);
                entity.EventInfo.AddEventHandler(entity.Instance, action);
                entity.Action = action;
            }
            return true;
        }
        /// <summary>
        /// 建立事件委派
        /// </summary>
        /// <param name="ei"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            // The compiled lambda takes the same parameters as the handler type's Invoke, ignores
            // them, calls action, then yields default(returnType). For EventHandler it becomes
            // (object s, EventArgs e) => { action(); }.
            var eventType = ei.EventHandlerType;
            var eventHandlerMethodInfo = eventType.GetMethod("Invoke");
            var returnType = eventHandlerMethodInfo.ReturnType;
            var parameters = eventHandlerMethodInfo
                             .GetParameters()
                             .Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType))
                             .ToArray();

            return System.Linq.Expressions.Expression.Lambda(eventType,
                System.Linq.Expressions.Expression.Block(
                    System.Linq.Expressions.Expression.Invoke(System.Linq.Expressions.Expression.Constant(action)),
                    System.Linq.Expressions.Expression.Default(returnType)),
                parameters).Compile();
        }
        [LuaFunction]
        public bool UnRegisterEventHandler(string eventPath, object luaFunction)
        {
            string key, path;
            int p = eventPath.LastIndexOf('.');
            if (p > 0)
            {
                key = eventPath.Substring(0, p);
                path = eventPath.Substring(p + 1);
            }
            else
            {
                key = "";
                path = eventPath;
            }
            List<ActionEntity> entities;
            if (this.eventHandleDict.TryGetValue(key, out entities))
            {
                // The entry is found by eventPath alone, and false is returned when nothing
                // matches. The list for its key stays in eventHandleDict even after it becomes
                // empty.
                var entity = entities.FirstOrDefault(o => o.EventPath == eventPath);
                if (entity != null)
                {
                    entity.EventInfo.RemoveEventHandler(entity.Instance, entity.Action);
                    entities.Remove(entity);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 訂閱項
        /// </summary>
        private class ActionEntity
        {
            /// <summary>
            /// 事件反射物件
            /// </summary>
            public EventInfo EventInfo
            {
                get; set;
            }
            /// <summary>
            /// 事件路徑
            /// </summary>
            public string EventPath { get; set; }
            /// <summary>
            /// 物件實例
            /// </summary>
            public object Instance { get; set; }
            /// <summary>
            /// lua函数
            /// </summary>
            public object LuaFunction { get; set; }
            /// <summary>
            /// 委派動作
            /// </summary>
            public Delegate Action { get; set; }
            /// <summary>
            /// 是否是脏的
            /// </summary>
            public bool IsDirty { get; set; } = true;
        }

    }
}

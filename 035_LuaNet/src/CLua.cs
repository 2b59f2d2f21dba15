/*
 * Wraps one Lua state and reads or writes values in its tree of tables from C#. Values are reached
 * either relative to the table on top of the Lua stack or through a path string resolved from _G.
 * Enter and Leave step down into nested tables and back up, each pushing or popping one stack
 * slot; the Read and Write overloads act on a key of whatever table is on top and leave the stack
 * height as they found it. GetValue and SetValue combine these: they push _G, split the path with
 * ParsePath, descend through all but the last segment with EnterTable, access the last key, then
 * Leave once per level and pop _G. The m_bAllWrite flag, shared by Enter and every Write, decides
 * whether missing tables and keys are created or treated as failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LuaNet
{
	///<summary>Lua解释器，可以支付任意数量的实例，使用者需要为实例的生命周期负责，如果发现功能不够，请查看CLuaDLL，那些API是直接暴露的，在做原始Lua C API扩展前，请先查看Get_G_String的疗效，以理解如何为了额外任务扩展</summary>
	public class CLua : IDisposable
	{
		/// <summary>
		/// 简单类型的二维索引工具
		/// </summary>
		/// <param name="fullPath">表路径</param>
		/// <param name="flag">类型标志(D 数字 B 布尔 S 字符串)</param>
		/// <returns>读取到的值</returns>
		public object this[string fullPath, char flag]
		{
			// Reads by path with the GetValue overload picked by flag. Its bool result is
			// discarded, so a missing or mistyped value comes back as 0.0, false or null. The
			// string read passes -1 as the length limit, which disables the check in Read.
			get
			{
				switch (flag)
				{
					case 'D':
						double d_v = default(double);
						GetValue(fullPath, ref d_v);
						return d_v;
					case 'B':
						bool b_v = default(bool);
						GetValue(fullPath, ref b_v);
						return b_v;
					case 'S':
						string s_v = null;
						GetValue(fullPath, -1, ref s_v);
						return s_v;
					default: throw new KeyNotFoundException("无效的类型标记");
				}
			}
			// A null value is ignored. For 'D' and 'B' the cast unboxes, so the object must be
			// exactly a boxed double or bool; a boxed int throws InvalidCastException. 'S' accepts
			// any object through ToString. The SetValue result is dropped, so a write refused
			// while m_bAllWrite is false goes unnoticed.
			set
			{
				if (value == null) return;
				switch (flag)
				{
					case 'D':
						SetValue(fullPath, (double)value);
						break;
					case 'B':
						SetValue(fullPath, (bool)value);
						break;
					case 'S':
						SetValue(fullPath, value.ToString());
						break;
					default: throw new Exception("无效的类型标记");
				}
			}
		}

		/// <summary>
		/// Number of Enter calls not yet matched by Leave. It is raised even when Enter returns
		/// false, because that path still pushes one slot.
		/// </summary>
		private int m_nLevel;
		private IntPtr state = IntPtr.Zero;
		/// <summary>
		/// Records the key of each entered level by depth. Its length of 16 is the nesting limit
		/// that Enter checks before pushing anything.
		/// </summary>
		private string[] overStacks = new string[16];
		/// <summary>有Lua托管的非托管指针，你需要控制Lua实例的生命周期</summary>
		public IntPtr LuaState { get { return state; } }
		/// <summary>写入控制阀</summary>
		public bool m_bAllWrite { get; set; }
		/// <summary>是否已销毁</summary>
		private bool _disposed;
		/// <summary>构造对象</summary>
		/// <exception cref="OutOfMemoryException">不能创建Lua实例</exception>
		public CLua()
		{
			// Opening the standard libraries is what gives the Get_G_String script the
			// string.format, table.insert and table.concat it calls.
			state = CLuaDLL.NewState();
			CLuaDLL.OpenLibs(state);
			// Write mode starts on, so by default Enter creates missing tables and Write adds new
			// keys; even GetValue then creates missing intermediate tables in _G. With it false,
			// both fail on absent entries instead.
			m_bAllWrite = true;
		}
		/// <summary>解析器析构函数</summary>
		~CLua()
		{
			// The finalizer passes false; Dispose(bool) closes the state the same way in either
			// case.
			Dispose(false);
		}
		/// <summary>
		/// Tests, without descending, whether the table on top holds a table under tableName. The
		/// fetched field is popped on both paths, so the stack and m_nLevel are unchanged. Returns
		/// false as well when the top itself is not a table.
		/// </summary>
		public bool FindTable(string tableName)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.GetField(LuaState, -1, tableName);
			if (!CLuaDLL.IsTable(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			CLuaDLL.Pop(LuaState, 1);
			return true;
		}
		public bool FindTable(int index)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			// The pushed number sits above the table, so GetTable at -2 replaces it with
			// table[index]; that value is popped again on either result.
			CLuaDLL.PushNumber(LuaState, index);
			CLuaDLL.GetTable(LuaState, -2);
			if (!CLuaDLL.IsTable(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			CLuaDLL.Pop(LuaState, 1);
			return true;
		}
		/// <summary>入栈（顶部元素必须得是表，否则返回假）</summary>
		/// <returns>成功入栈返回真，否则为假</returns>
		/// <remarks>为了防止没有获得指定元素的表在入栈时无效读写，Enter和Leave必须成对使用</remarks>
		/// <exception cref="Exception">元素太深</exception>
		public bool Enter(string tableName)
		{
			// The depth limit is checked before anything is counted or pushed, so this throw
			// leaves the stack and m_nLevel as they were; EnterTable's catch relies on that.
			if (m_nLevel >= overStacks.Length) throw new Exception("表格嵌套太深");
			// Counting before the checks means every return below, true or false, needs one
			// matching Leave.
			overStacks[m_nLevel++] = tableName;
			if (!CLuaDLL.IsTable(LuaState, -1))
			{
				// Pushes nil so that a failed Enter still occupies one slot, keeping Leave's
				// single pop in step with m_nLevel.
				CLuaDLL.LuaPushNil(LuaState);
				return false;
			}
			CLuaDLL.GetField(LuaState, -1, tableName);
			if (!CLuaDLL.IsTable(LuaState, -1))
			{
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					if (m_bAllWrite)
					{// 写标记为真就自动生成新的表
						CLuaDLL.Pop(LuaState, 1);
						// For nil with writing allowed, the nil is replaced by a new table, which
						// is then duplicated. SetField at -3 (the parent, below the table and its
						// copy) consumes the copy, leaving the new table on top as the entered
						// level.
						CLuaDLL.NewTable(LuaState);
						CLuaDLL.PushValue(LuaState, -1);
						CLuaDLL.SetField(LuaState, -3, tableName);
						return true;
					}
					// With writing off, returns false with the nil still pushed; the paired Leave
					// removes it.
					return false;
				}
				// When this throws, a value that is neither nil nor a table stays on the stack and
				// m_nLevel stays raised, so the caller must unwind both; EnterTable's catch does.
				throw new Exception("不是表");
			}
			return true;
		}
		/// <summary>入栈（顶部元素必须得是表，否则返回假）</summary>
		/// <returns>成功入栈返回真，否则为假</returns>
		/// <remarks>为了防止没有获得指定元素的表在入栈时无效读写，Enter和Leave必须成对使用</remarks>
		/// <exception cref="Exception">元素太深</exception>
		public bool Enter(int index)
		{
			if (m_nLevel >= overStacks.Length) throw new Exception("表格嵌套太深");
			overStacks[m_nLevel++] = index.ToString();
			if (!CLuaDLL.IsTable(LuaState, -1))
			{
				CLuaDLL.LuaPushNil(LuaState);
				return false;
			}
			// Mirrors Enter(string) for an integer key, but looks the key up and creates it with
			// LuaRawGetI and LuaRawSetI instead of GetField and SetField.
			CLuaDLL.LuaRawGetI(LuaState, -1, index);
			if (!CLuaDLL.IsTable(LuaState, -1))
			{
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					if (m_bAllWrite)
					{// 写标记为真就自动生成新的表
						CLuaDLL.Pop(LuaState, 1);
						CLuaDLL.NewTable(LuaState);
						CLuaDLL.PushValue(LuaState, -1);
						CLuaDLL.LuaRawSetI(LuaState, -3, index);
						return true;
					}
					return false;
				}
				throw new Exception("不是表");
			}
			return true;
		}
		/// <summary>退栈</summary>
		/// <remarks>为了防止没有获得指定元素的表在入栈时无效读写，Enter和Leave必须成对使用</remarks>
		public void Leave()
		{
			// Pops whatever the matching Enter left: the entered table, or the nil or non-table
			// value from a failed Enter. Without a matching Enter it would pop a caller's slot.
			m_nLevel--;
			CLuaDLL.Pop(LuaState, 1);
		}
		/// <summary>根据字符串读取真假值</summary>
		/// <param name="b">值</param>
		/// <param name="name">字符串</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		public bool Read(ref bool b, string name)
		{
			// Needs a table on top. Pushing the key and calling GetTable at -2 swaps the key for
			// table[name], and that value is popped on every return. On a non-boolean value,
			// including nil, b keeps its prior content.
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushString(LuaState, name);
			CLuaDLL.GetTable(LuaState, -2);
			if (!CLuaDLL.IsBoolean(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			b = CLuaDLL.ToBoolean(LuaState, -1);
			CLuaDLL.Pop(LuaState, 1);
			return true;
		}
		/// <summary>根据数字读取真假值</summary>
		/// <param name="b">值</param>
		/// <param name="name">下标</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		public bool Read(ref bool b, int name)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			// Same steps as the string-key overload, with name pushed as a number, so this reads
			// table[name].
			CLuaDLL.PushNumber(LuaState, name);
			CLuaDLL.GetTable(LuaState, -2);
			if (!CLuaDLL.IsBoolean(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			b = CLuaDLL.ToBoolean(LuaState, -1);
			CLuaDLL.Pop(LuaState, 1);
			return true;
		}
		/// <summary>根据字符串读取表中的数字</summary>
		/// <param name="v">值</param>
		/// <param name="name">字符串</param>
		/// <param name="min">下限</param>
		/// <param name="max">上限</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref double v, string name, double min, double max)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushString(LuaState, name);
			CLuaDLL.GetTable(LuaState, -2);
			if (!CLuaDLL.IsNumber(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			v = CLuaDLL.ToNumber(LuaState, -1);
			CLuaDLL.Pop(LuaState, 1);
			// The range test comes after the pop, so an out-of-range value throws with the stack
			// balanced, though v has already been overwritten.
			if (v < min || v > max) throw new Exception("不在合法值范围");
			return true;
		}
		/// <summary>根据数字读取表中的数字</summary>
		/// <param name="v">值</param>
		/// <param name="name">下标</param>
		/// <param name="min">下限</param>
		/// <param name="max">上限</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref double v, int name, double min, double max)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;

			CLuaDLL.PushNumber(LuaState, name);
			CLuaDLL.GetTable(LuaState, -2);
			if (!CLuaDLL.IsNumber(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			v = CLuaDLL.ToNumber(LuaState, -1);
			CLuaDLL.Pop(LuaState, 1);
			// As in the string-key version, v is written and the stack restored before the range
			// check can throw.
			if (v < min || v > max) throw new Exception("不在合法值范围");
			return true;
		}
		/// <summary>根据字符串读取表中的数字</summary>
		/// <param name="v">值</param>
		/// <param name="name">字符串</param>
		/// <param name="min">下限</param>
		/// <param name="max">上限</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref int v, string name, double min, double max)
		{
			// The range is checked on the double before the cast, and (int) truncates toward zero.
			// With min 0 and max 10, 9.9 gives 9, while 10.5 and -0.5 throw. The -1 seed never
			// reaches v, which is written only on success.
			double va = (double)-1;
			if (Read(ref va, name, min, max))
			{
				v = (int)va;
				return true;
			}
			return false;
		}
		/// <summary>根据数字读取表中的数字</summary>
		/// <param name="v">值</param>
		/// <param name="name">下标</param>
		/// <param name="min">下限</param>
		/// <param name="max">上限</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref int v, int name, double min, double max)
		{
			// Same as the string-key int read: range check on the double first, then truncation.
			double va = (double)-1;
			if (Read(ref va, name, min, max))
			{
				v = (int)va;
				return true;
			}
			return false;
		}
		/// <summary>根据字符串读取表中的数字</summary>
		/// <param name="v">值</param>
		/// <param name="name">字符串</param>
		/// <param name="min">下限</param>
		/// <param name="max">上限</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref uint v, string name, double min, double max)
		{
			// With the 0..uint.MaxValue bounds, -0.5 throws, and so does 4294967295.9, because it
			// exceeds the maximum before truncation; 7.8 becomes 7.
			double va = (double)-1;
			if (Read(ref va, name, min, max))
			{
				v = (uint)va;
				return true;
			}
			return false;
		}
		/// <summary>根据数字读取表中的数字</summary>
		/// <param name="v">值</param>
		/// <param name="name">下标</param>
		/// <param name="min">下限</param>
		/// <param name="max">上限</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref uint v, int name, double min, double max)
		{
			// Same as the string-key uint read.
			double va = (double)-1;
			if (Read(ref va, name, min, max))
			{
				v = (uint)va;
				return true;
			}
			return false;
		}
		/// <summary>根据字符串读取double类型的数</summary>
		/// <param name="v">值</param>
		/// <param name="name">字符串</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref double v, string name)
		{
			// Full double range, so only a missing or non-number value fails; an infinity still
			// exceeds double.MaxValue and throws.
			return Read(ref v, name, double.MinValue, double.MaxValue);
		}
		/// <summary>根据数字读取double类型的数</summary>
		/// <param name="v">值</param>
		/// <param name="name">下标</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref double v, int name)
		{
			return Read(ref v, name, double.MinValue, double.MaxValue);
		}
		/// <summary>根据字符串读取int类型的数</summary>
		/// <param name="v">值</param>
		/// <param name="name">字符串</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref int v, string name)
		{
			// Bounds of int.MinValue and int.MaxValue make 2147483648 throw instead of overflowing
			// the cast.
			return Read(ref v, name, int.MinValue, int.MaxValue);
		}
		/// <summary>根据数字读取int类型的数</summary>
		/// <param name="v">值</param>
		/// <param name="name">下标</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref int v, int name)
		{
			return Read(ref v, name, int.MinValue, int.MaxValue);
		}
		/// <summary>根据字符串读取uint类型的数</summary>
		/// <param name="v">值</param>
		/// <param name="name">字符串</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref uint v, string name)
		{
			// The lower bound of 0 keeps negative numbers out of the uint cast.
			return Read(ref v, name, 0, uint.MaxValue);
		}
		/// <summary>根据数字读取uint类型的数</summary>
		/// <param name="v">值</param>
		/// <param name="name">下标</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">值不在指定区间内</exception>
		public bool Read(ref uint v, int name)
		{
			return Read(ref v, name, 0, uint.MaxValue);
		}
		/// <summary>根据字符串读取字符串类型的变量</summary>
		/// <param name="v">值</param>
		/// <param name="length">长度限制</param>
		/// <param name="name">字符串</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">字符串超出长度限制</exception>
		public bool Read(ref string v, int length, string name)
		{
			// v is overwritten before the length check, so when the exception is thrown v already
			// holds the overlong string. A negative length disables the check; the limit counts
			// chars of the C# string.
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushString(LuaState, name);
			CLuaDLL.GetTable(LuaState, -2);
			if (!CLuaDLL.IsString(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			v = CLuaDLL.ToLString(LuaState, -1);
			CLuaDLL.Pop(LuaState, 1);
			if (length >= 0 && v.Length > length) throw new Exception(v + "：字符串长度超过规定长度");
			return true;
		}
		/// <summary>根据数字读取字符串类型的变量</summary>
		/// <param name="v">值</param>
		/// <param name="length">长度限制</param>
		/// <param name="name">下标</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		/// <exception cref="Exception">字符串超出长度限制</exception>
		public bool Read(ref string v, int length, int name)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushNumber(LuaState, name);
			CLuaDLL.GetTable(LuaState, -2);
			if (!CLuaDLL.IsString(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			v = CLuaDLL.ToLString(LuaState, -1);
			CLuaDLL.Pop(LuaState, 1);
			if (length >= 0 && v.Length > length) throw new Exception(v + "：字符串长度超过规定长度");
			return true;
		}
		/// <summary>根据数字读取对象的地址</summary>
		/// <param name="v">值</param>
		/// <param name="index">下标</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		public bool Read(ref IntPtr v, int index)
		{
			// Only light userdata qualifies; any other value fails and leaves v unchanged.
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushNumber(LuaState, index);
			CLuaDLL.GetTable(LuaState, -2);
			if (!CLuaDLL.IsLightUserData(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			v = CLuaDLL.ToPointer(LuaState, -1);
			CLuaDLL.Pop(LuaState, 1);
			return true;
		}
		/// <summary>根据字符串读取地址数据</summary>
		/// <param name="v">值</param>
		/// <param name="name">字符串</param>
		/// <returns>读取成功返回真，否则返回假</returns>
		public bool Read(ref IntPtr v, string name)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushString(LuaState, name);
			CLuaDLL.GetTable(LuaState, -2);
			if (!CLuaDLL.IsLightUserData(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			v = CLuaDLL.ToPointer(LuaState, -1);
			CLuaDLL.Pop(LuaState, 1);
			return true;
		}
		/// <summary>按T的类型读取（bool、int、uint、double、IntPtr）</summary>
		public bool Read<T>(ref T v, string name)
		{
			return ReadAs(ref v, name);
		}
		/// <summary>按T的类型读取（bool、int、uint、double、IntPtr）</summary>
		public bool Read<T>(ref T v, int index)
		{
			return ReadAs(ref v, index);
		}
		/// <summary>
		/// Picks the overload by reflection: the by-ref T and the runtime key type (String or
		/// Int32) must exactly match a two-parameter Read overload, which exists for bool, int,
		/// uint, double and IntPtr. Boxing v into args lets Invoke write the ref result back into
		/// args[0].
		/// </summary>
		private bool ReadAs<T>(ref T v, object key)
		{
			// Calls the Read overload for T; v keeps its value when the read fails.
			var args = new object[] { v, key };
			var result = (bool)typeof(CLua).GetMethod("Read", new[] { typeof(T).MakeByRefType(), key.GetType() }).Invoke(this, args);
			v = (T)args[0];
			return result;
		}
		/// <summary>写入一个true或者false到指定位置</summary>
		public bool Write(bool v_, string pszVar_)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushString(LuaState, pszVar_);
			// With write mode off, the stack is table, key, key copy. GetTable at -3 turns the
			// copy into table[key]. If that is nil, both it and the key are popped and the write
			// is refused, so only existing keys can change.
			if (!m_bAllWrite)
			{
				CLuaDLL.PushValue(LuaState, -1);
				CLuaDLL.GetTable(LuaState, -3);
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					CLuaDLL.Pop(LuaState, 2);
					return false;
				}
				CLuaDLL.Pop(LuaState, 1);
			}
			CLuaDLL.PushBoolean(LuaState, v_);
			// SetTable at -3 stores table[key] = value and pops both, returning the stack to its
			// starting height.
			CLuaDLL.SetTable(LuaState, -3);
			return true;
		}
		/// <summary>写入一个true或者false到指定位置</summary>
		public bool Write(bool v_, int pszVar_)
		{
			// Same as the string-key bool write, with the key pushed as a number.
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushNumber(LuaState, pszVar_);
			if (!m_bAllWrite)
			{
				CLuaDLL.PushValue(LuaState, -1);
				CLuaDLL.GetTable(LuaState, -3);
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					CLuaDLL.Pop(LuaState, 2);
					return false;
				}
				CLuaDLL.Pop(LuaState, 1);
			}
			CLuaDLL.PushBoolean(LuaState, v_);
			CLuaDLL.SetTable(LuaState, -3);
			return true;
		}
		/// <summary>写入一个double型数值到指定位置</summary>
		public bool Write(double v_, string pszVar_)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushString(LuaState, pszVar_);
			if (!m_bAllWrite)
			{
				CLuaDLL.PushValue(LuaState, -1);
				CLuaDLL.GetTable(LuaState, -3);
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					CLuaDLL.Pop(LuaState, 2);
					return false;
				}
				CLuaDLL.Pop(LuaState, 1);
			}
			// NaN is written as nil, which in Lua removes the key from the table instead of
			// storing a value.
			if (double.IsNaN(v_))
				CLuaDLL.LuaPushNil(LuaState);
			else
				CLuaDLL.PushNumber(LuaState, v_);
			CLuaDLL.SetTable(LuaState, -3);
			return true;
		}
		/// <summary>写入一个double型数值到指定位置</summary>
		public bool Write(double v_, int pszVar_)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushNumber(LuaState, pszVar_);
			if (!m_bAllWrite)
			{
				CLuaDLL.PushValue(LuaState, -1);
				CLuaDLL.GetTable(LuaState, -3);
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					CLuaDLL.Pop(LuaState, 2);
					return false;
				}
				CLuaDLL.Pop(LuaState, 1);
			}
			// NaN again becomes nil, deleting the indexed entry.
			if (double.IsNaN(v_))
				CLuaDLL.LuaPushNil(LuaState);
			else
				CLuaDLL.PushNumber(LuaState, v_);
			CLuaDLL.SetTable(LuaState, -3);
			return true;
		}
		/// <summary>写入一个字符串到指定位置</summary>
		public bool Write(string pszBuffer_, string pszVar_)
		{
			// Existence is tested only against nil, so with write mode off, a key holding a value
			// of any type can be overwritten with a string.
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushString(LuaState, pszVar_);
			if (!m_bAllWrite)
			{
				CLuaDLL.PushValue(LuaState, -1);
				CLuaDLL.GetTable(LuaState, -3);
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					CLuaDLL.Pop(LuaState, 2);
					return false;
				}
				CLuaDLL.Pop(LuaState, 1);
			}
			CLuaDLL.PushString(LuaState, pszBuffer_);
			CLuaDLL.SetTable(LuaState, -3);
			return true;
		}
		/// <summary>写入一个字符串到指定位置</summary>
		public bool Write(string pszBuffer_, int pszVar_)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushNumber(LuaState, pszVar_);
			if (!m_bAllWrite)
			{
				CLuaDLL.PushValue(LuaState, -1);
				CLuaDLL.GetTable(LuaState, -3);
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					CLuaDLL.Pop(LuaState, 2);
					return false;
				}
				CLuaDLL.Pop(LuaState, 1);
			}
			CLuaDLL.PushString(LuaState, pszBuffer_);
			CLuaDLL.SetTable(LuaState, -3);
			return true;
		}
		/// <summary>写入一个指针到指定位置</summary>
		public bool Write(IntPtr v, string name)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushString(LuaState, name);
			if (!m_bAllWrite)
			{
				CLuaDLL.PushValue(LuaState, -1);
				CLuaDLL.GetTable(LuaState, -3);
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					CLuaDLL.Pop(LuaState, 2);
					return false;
				}
				CLuaDLL.Pop(LuaState, 1);
			}
			// Stores the raw address as light userdata; Lua does not manage that memory, and
			// Read(ref IntPtr) returns the same address.
			CLuaDLL.LuaPushLightUserData(LuaState, v);
			CLuaDLL.SetTable(LuaState, -3);
			return true;
		}
		/// <summary>写入一个指针到指定位置</summary>
		public bool Write(IntPtr v, int index)
		{
			if (!CLuaDLL.IsTable(LuaState, -1))
				return false;
			CLuaDLL.PushNumber(LuaState, index);
			if (!m_bAllWrite)
			{
				CLuaDLL.PushValue(LuaState, -1);
				CLuaDLL.GetTable(LuaState, -3);
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					CLuaDLL.Pop(LuaState, 2);
					return false;
				}
				CLuaDLL.Pop(LuaState, 1);
			}
			CLuaDLL.LuaPushLightUserData(LuaState, v);
			CLuaDLL.SetTable(LuaState, -3);
			return true;
		}
		/// <summary>
		/// _G is pushed first and stays beneath the whole descent; every exit pops it after undoing
		/// the entered levels. For example, "cfg.win[2].w" parses to "cfg", "win", 2, "w":
		/// EnterTable enters cfg, win and 2, then "w" is read from that table.
		/// </summary>
		public bool GetValue(string path, ref double value)
		{
			CLuaDLL.GetGlobal(LuaState, "_G");
			List<object> address = new List<object>();
			if (!ParsePath(path, ref address))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			int n = address.Count;
			int indent = 0;
			// When Enter fails, indent already counts that failed level, because it also left a
			// slot on the stack.
			if (!EnterTable(address, ref indent))
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			// The last segment is turned back into text and reparsed: an int from "[n]" becomes an
			// index read and other text a name read. ParsePath rejects names that parse as int,
			// which keeps this choice unambiguous.
			string key = address[n - 1].ToString();
			int index = -1;
			bool result;
			// The finally block unwinds the levels and _G even when Read throws, for example on a
			// value outside its range.
			try
			{
				result = int.TryParse(key, out index) ? Read(ref value, index) : Read(ref value, key);
			}
			finally
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
			}
			return result;
		}
		/// <summary>
		/// Same flow as the double version. The int read adds its int.MinValue..int.MaxValue check,
		/// and its exception reaches the caller after the stack is unwound.
		/// </summary>
		public bool GetValue(string path, ref int value)
		{
			CLuaDLL.GetGlobal(LuaState, "_G");
			List<object> address = new List<object>();
			if (!ParsePath(path, ref address))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			int n = address.Count;
			int indent = 0;
			if (!EnterTable(address, ref indent))
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			string key = address[n - 1].ToString();
			int index = -1;
			bool result;
			try
			{
				result = int.TryParse(key, out index) ? Read(ref value, index) : Read(ref value, key);
			}
			finally
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
			}
			return result;
		}
		/// <summary>
		/// Same flow; a negative number throws through the uint read's lower bound of 0.
		/// </summary>
		public bool GetValue(string path, ref uint value)
		{
			CLuaDLL.GetGlobal(LuaState, "_G");
			List<object> address = new List<object>();
			if (!ParsePath(path, ref address))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			int n = address.Count;
			int indent = 0;
			if (!EnterTable(address, ref indent))
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			string key = address[n - 1].ToString();
			int index = -1;
			bool result;
			try
			{
				result = int.TryParse(key, out index) ? Read(ref value, index) : Read(ref value, key);
			}
			finally
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
			}
			return result;
		}
		/// <summary>
		/// Same flow, reading a boolean; a non-boolean value returns false.
		/// </summary>
		public bool GetValue(string path, ref bool value)
		{
			CLuaDLL.GetGlobal(LuaState, "_G");
			List<object> address = new List<object>();
			if (!ParsePath(path, ref address))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			int n = address.Count;
			int indent = 0;
			if (!EnterTable(address, ref indent))
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			string key = address[n - 1].ToString();
			int index = -1;
			bool result;
			try
			{
				result = int.TryParse(key, out index) ? Read(ref value, index) : Read(ref value, key);
			}
			finally
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
			}
			return result;
		}
		/// <summary>
		/// Same flow; size is passed as the length limit, with a negative size meaning no limit.
		/// </summary>
		public bool GetValue(string path, int size, ref string value)
		{
			CLuaDLL.GetGlobal(LuaState, "_G");
			List<object> address = new List<object>();
			if (!ParsePath(path, ref address))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			int n = address.Count;
			int indent = 0;
			if (!EnterTable(address, ref indent))
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			string key = address[n - 1].ToString();
			int index = -1;
			bool result;
			try
			{
				result = int.TryParse(key, out index) ? Read(ref value, size, index) : Read(ref value, size, key);
			}
			finally
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
			}
			return result;
		}
		/// <summary>
		/// Enters every segment except the last, which the caller reads or writes itself. indent
		/// counts the slots needing a Leave: one per successful Enter, plus one for a failed Enter
		/// because it also pushed a slot. Int segments go to Enter(int), everything else to
		/// Enter(string).
		/// </summary>
		private bool EnterTable(List<object> ps, ref int indent)
		{
			int n = ps.Count;
			for (int i = 0; i < n - 1; i++)
			{
				object o = ps[i];
				int level = m_nLevel;
				try
				{
					if (o is int)
					{
						if (!this.Enter((int)o))
						{
							indent += 1;
							return false;
						}
					}
					else
					{
						string name = o.ToString();
						if (!this.Enter(name))
						{
							indent += 1;
							return false;
						}
					}
				}
				catch
				{
					// On a throw every entered level and the _G below them are removed here
					// before the exception goes on to the caller.
					if (m_nLevel > level)
						indent += 1;
					// The not-a-table throw happens after Enter raised m_nLevel and left a value,
					// while the depth throw happens before. Comparing m_nLevel with the saved
					// level tells them apart, so exactly the pushed slots get popped.
					for (int j = 0; j < indent; j++)
						Leave();
					// Zeroing indent leaves the caller's counter with nothing to unwind, since
					// every level is already gone.
					indent = 0;
					CLuaDLL.Pop(LuaState, 1);
					throw;
				}
				// Reached only after a successful Enter.
				indent += 1;
			}
			return true;
		}
		/// <summary>
		/// Same descent as GetValue, then a write to the last key. With m_bAllWrite false, a
		/// missing intermediate table or a missing final key makes it return false with nothing
		/// changed.
		/// </summary>
		public bool SetValue(string path, double value)
		{
			CLuaDLL.GetGlobal(LuaState, "_G");
			List<object> address = new List<object>();
			if (!ParsePath(path, ref address))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			int n = address.Count;
			int indent = 0;
			if (!EnterTable(address, ref indent))
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			string key = address[n - 1].ToString();
			int index = -1;
			// Write turns a NaN value into nil, deleting the key.
			bool result = int.TryParse(key, out index) ? Write(value, index) : Write(value, key);
			for (int i = 0; i < indent; i++)
				Leave();
			CLuaDLL.Pop(LuaState, 1);
			return result;
		}
		/// <summary>
		/// The int reaches Write(double, ...) by implicit conversion and is pushed as a double.
		/// </summary>
		public bool SetValue(string path, int value)
		{
			CLuaDLL.GetGlobal(LuaState, "_G");
			List<object> address = new List<object>();
			if (!ParsePath(path, ref address))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			int n = address.Count;
			int indent = 0;
			if (!EnterTable(address, ref indent))
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			string key = address[n - 1].ToString();
			int index = -1;
			bool result = int.TryParse(key, out index) ? Write(value, index) : Write(value, key);
			for (int i = 0; i < indent; i++)
				Leave();
			CLuaDLL.Pop(LuaState, 1);
			return result;
		}
		/// <summary>
		/// Same as the int version; the uint widens to double without loss.
		/// </summary>
		public bool SetValue(string path, uint value)
		{
			CLuaDLL.GetGlobal(LuaState, "_G");
			List<object> address = new List<object>();
			if (!ParsePath(path, ref address))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			int n = address.Count;
			int indent = 0;
			if (!EnterTable(address, ref indent))
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			string key = address[n - 1].ToString();
			int index = -1;
			bool result = int.TryParse(key, out index) ? Write(value, index) : Write(value, key);
			for (int i = 0; i < indent; i++)
				Leave();
			CLuaDLL.Pop(LuaState, 1);
			return result;
		}
		/// <summary>
		/// Same descent, storing a boolean.
		/// </summary>
		public bool SetValue(string path, bool value)
		{
			CLuaDLL.GetGlobal(LuaState, "_G");
			List<object> address = new List<object>();
			if (!ParsePath(path, ref address))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			int n = address.Count;
			int indent = 0;
			if (!EnterTable(address, ref indent))
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			string key = address[n - 1].ToString();
			int index = -1;
			bool result = int.TryParse(key, out index) ? Write(value, index) : Write(value, key);
			for (int i = 0; i < indent; i++)
				Leave();
			CLuaDLL.Pop(LuaState, 1);
			return result;
		}
		/// <summary>
		/// Same descent, storing a string; the indexer setter sends its 'S' case here after
		/// ToString.
		/// </summary>
		public bool SetValue(string path, string value)
		{
			CLuaDLL.GetGlobal(LuaState, "_G");
			List<object> address = new List<object>();
			if (!ParsePath(path, ref address))
			{
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			int n = address.Count;
			int indent = 0;
			if (!EnterTable(address, ref indent))
			{
				for (int i = 0; i < indent; i++)
					Leave();
				CLuaDLL.Pop(LuaState, 1);
				return false;
			}
			string key = address[n - 1].ToString();
			int index = -1;
			bool result = int.TryParse(key, out index) ? Write(value, index) : Write(value, key);
			for (int i = 0; i < indent; i++)
				Leave();
			CLuaDLL.Pop(LuaState, 1);
			return result;
		}
		/// <summary>将Lua栈中的所有对象Pop掉，来使Lua栈恢复初始状态</summary>
		/// <returns>执行成功返回真，否则为假</returns>
		public bool PopAll()
		{
			// Drops every slot, including any left by unmatched Enter calls; m_nLevel is left as
			// it is.
			int size = CLuaDLL.LuaGetTop(LuaState);
			if (size <= 0) return true;
			CLuaDLL.Pop(LuaState, size);
			size = CLuaDLL.LuaGetTop(LuaState);
			// Returns false only if a nonzero top remains after the pop.
			if (size > 0) return false;
			return true;
		}
		/// <summary>此类的解构函数</summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>销毁Lua解释器</summary>
		/// <param name="disposing">可销毁的真假</param>
		protected virtual void Dispose(bool disposing)
		{
			// _disposed makes repeated calls do nothing, and zeroing state keeps Close from
			// running twice; afterwards LuaState returns IntPtr.Zero.
			if (!_disposed)
			{
				if (state != IntPtr.Zero)
				{
					CLuaDLL.Close(state);
					state = IntPtr.Zero;
				}
				_disposed = true;
			}
		}
		/// <summary>Lua表序列化的函数的指定遍历函数名</summary>
		const string GET_G_STRING = "Get_G_String";
		/// <summary>这个Lua函数通过表名和索引值来获取Lua表的序列化的字符串。通常用作成组设置Lua表</summary>
		/// <remarks>也可以增加其它Lua函数，来用作其它特殊用途</remarks>
		/// <returns>返回一个序列化后的字符串，这个字符串可以直接用作运行前初始化一个表</returns>
		/// <exception cref="Exception">调用Lua函数出现异常</exception>
		/// <exception cref="Exception">内部的核心Lua函数不能执行</exception>
		public string GetTableString(string key)
		{
			// Looks the serializer up among the Lua globals and defines it on first use by running
			// the Get_G_String source. A second nil means the script did not define it, which
			// throws.
			CLuaDLL.GetGlobal(LuaState, GET_G_STRING);
			if (CLuaDLL.IsNil(LuaState, -1))
			{
				CLuaDLL.Pop(LuaState, 1);
				CLuaDLL.DoString(LuaState, Get_G_String);
				CLuaDLL.GetGlobal(LuaState, GET_G_STRING);
				if (CLuaDLL.IsNil(LuaState, -1))
				{
					CLuaDLL.Pop(LuaState, 1);
					throw new Exception("内部错误，注册遍历函数Get_G_String失败！");
				}
			}
			// The key is pushed twice: as name, the global table to serialize, and as k, the label
			// written in the output's "_G[...]" header.
			CLuaDLL.PushString(LuaState, key);
			CLuaDLL.PushString(LuaState, key);
			// Two arguments and one result are requested; a nonzero return means the call failed,
			// and one slot is popped before throwing.
			if (CLuaDLL.Call(LuaState, 2, 1, 0) != 0)
			{
				CLuaDLL.Pop(LuaState, 1);
				throw new Exception("遍历Lua表出现异常！");
			}
			// When _G[key] is nil, the Lua function returns nil instead of text.
			string res = CLuaDLL.ToLString(LuaState, -1);
			CLuaDLL.Pop(LuaState, 1);
			return res;
		}
		/// <summary>Lua表序列化的函数的实现</summary>
		public string Get_G_String
		{
			get
			{
				// Example: for cfg = {x = 1}, Get_G_String("cfg", "cfg") returns '_G["cfg"]={  ',
				// a newline, eight spaces and '["x"] = 1,', a newline, four spaces and '}; ', then
				// a newline; run as Lua, this reassigns the table. Nested tables recurse with d+1
				// and are written as "[k]={ ... };" fields. The indent is 4*(d+1) spaces, since
				// the loop runs from 0 to d. Values that are not numbers or booleans are quoted
				// with %q, and serialize_item and serialize_table become globals on each call.
				return @"
                  function Get_G_String(name, k)
	                local t = _G[name]
	                if t == nil then
	                  return nil
	                end
	
	                function serialize_item(o)
		                if type(o) == 'number' or  type(o) == 'boolean' then
			                return tostring(o)
		                else 
			                return string.format('%q', o)
		                end
	                end

	                function serialize_table(o, n, d)
		                local indent =''
		                for i=0, d  do
			                indent = indent ..'    '
		                end

		                local concat_list = {}
		                if d==0 then
			                table.insert(concat_list,'_G')
		                else
			                table.insert(concat_list,indent)
		                end
		
		                table.insert(concat_list,'[')
		                table.insert(concat_list,serialize_item(n))
		                table.insert(concat_list,']')
		                table.insert(concat_list,'={  \n')
			
		                local __org = o;
		                if __org == nil or type(__org) ~= 'table' then
			                table.insert(concat_list,'}; \n')
			                return table.concat(concat_list)
		                end

		                for k, v in pairs(__org) do
			                if type(v) == 'table' then
				                table.insert(concat_list,serialize_table(v, k, d+1))
			                else
				                table.insert(concat_list,indent)
				                table.insert(concat_list,'    ')
				                table.insert(concat_list,'[')
				                table.insert(concat_list,serialize_item(k))
				                table.insert(concat_list,'] = ')
				                table.insert(concat_list,serialize_item(v))
				                table.insert(concat_list,',\n')
			                end
		                end
		
		                table.insert(concat_list,indent)
		                table.insert(concat_list,'}; \n')
		                return table.concat(concat_list)
	                end
	                return serialize_table(t, k, 0)
                end ";
			}
		}
		/// <summary>解析Lua表路径</summary>
		/// <param name="str">Lua表路径</param>
		/// <param name="address">变长参数列表(它会被忽略，在函数体内清空)</param>
		/// <returns>如果表路径合法就为真，否则为假</returns>
		/// <remarks>
		/// 根据调用着提供的Lua表路径的字符串，将其中的每一个阶段都存储到address中，
		/// 存储的方式是按照他们的顺序使用python的列表和字典的方式的路径解析，
		/// 所以，如果address[i]是数字的话，它就被存储为int类型，否则都是字符串类型
		/// </remarks>
		public bool ParsePath(string str, ref List<object> address)
		{
			// address is cleared first, so after a false return it may hold partial segments.
			// Example: 'cfg.list[2]["name"]' yields "cfg", "list", the int 2 and "name".
			address.Clear();
			if (string.IsNullOrEmpty(str))
				return false;
			// Only outer whitespace is trimmed; inner spaces become part of segment text.
			str = str.Trim();
			StringBuilder buffer = new StringBuilder();
			char s_front = str[0], s_end = str[str.Length - 1];
			// The path must start with a letter or '_' and end with a letter, digit, '_' or ']',
			// so ".a", "1a" and "a." are rejected up front.
			bool isFront = ((s_front >= 'A' && s_front <= 'Z') ||
								 (s_front >= 'a' && s_front <= 'z') ||
								 s_front == '_');
			bool isEnd = ((s_end >= 'A' && s_end <= 'Z') ||
								 (s_end >= 'a' && s_end <= 'z') ||
								 s_end == ']' ||
								 (s_end >= '0' && s_end <= '9') ||
								 s_end == '_');
			if (!isFront || !isEnd) return false;

			// 内部处理成字典加列表的方式
			//                                                              now
			//    head                                                      c
			//    v                                                         v
			// [ ]    k  .  v [ v1 , v2 , v3 ] [ k ] [  [ [0]["1"] ][1] ] [\'\"\\]\\"ddd""ppp""'kk'";
			//                {          }         {    '"dadasdasdasd"'                            }
			//                      ^       ^         ^                  ^  ^       ^^       ^^       ^
			//                      addr[0]          addr[1]            addr[2]                addr[3]
			//                              addr[4][0]         addr[5][0]                  substr[0]
			//                                           substr[1]
			int depth = 0;
			// lc holds the previous character; it only serves to reject "..".
			char lc = 'a';
			foreach (char c in str)
			{
				switch (c)
				{
					case '\\':
						// Backslashes are invalid outside brackets and are dropped rather than
						// copied inside them.
						if (depth <= 0) return false;
						break;
					case '\"':
					case '\'':
						// Quotes are allowed only inside brackets and are kept in the buffer for
						// the quote test at the closing ']'.
						if (depth <= 0) return false;
						buffer.Append(c);
						break;
					case '.':
						// At top level a dot ends a name segment. An empty buffer, as after ']',
						// adds nothing, and a purely numeric name such as the "1" in "a.1" makes
						// the path invalid.
						if (depth == 0)
						{
							if (lc == '.') return false;
							int tmp;
							string tmpS = buffer.ToString();
							if (tmpS != "")
							{
								if (int.TryParse(tmpS, out tmp))
									return false;
								address.Add(tmpS);
								buffer.Clear();
							}
						}
						else
							buffer.Append(c);
						break;
					case '[':
						// An opening bracket at top level flushes the pending name under the same
						// rule; nested brackets are copied as text and only raise depth.
						if (depth == 0)
						{
							int tmp;
							string tmpS = buffer.ToString();
							if (tmpS != "")
							{
								if (int.TryParse(tmpS, out tmp))
									return false;
								address.Add(tmpS);
								buffer.Clear();
							}
						}
						else
							buffer.Append(c);
						++depth;
						break;
					case ']':
						--depth;
						if (depth < 0) return false;

						// 为零时才是一个独立的数据段
						if (depth == 0)
						{
							string s2 = buffer.ToString();
							if (s2 == "") return false;
							char front = buffer[0];
							char end = buffer[buffer.Length - 1];
							// 看是不比字符串格式，字符串格式的数据使用字符串
							if (front == '\'' || front == '\"' || end == '\'' || end == '\"')
							{
								if (front != end) return false;
								buffer.Remove(0, 1);
								buffer.Remove(buffer.Length - 1, 1);
								int tmp;
								string tmpS = buffer.ToString();
								if (int.TryParse(tmpS, out tmp))
									return false;
								address.Add(tmpS);
								buffer.Clear();
							}
							else
							{// 否则就是一个数字类型的数组下标，ansi编码的A~Z,0~9,_,属于标识符，所以使用int类型进行表示
								// Unquoted bracket content must parse as int and is stored as int,
								// so EnterTable uses Enter(int); a bare name such as [x] fails.
								int tmp;
								if (!int.TryParse(s2, out tmp))
									return false;
								address.Add(tmp);
								buffer.Clear();
							}
						}
						else
							buffer.Append(c);
						break;
					default:
						buffer.Append(c);
						break;
				}
				lc = c;
			}
			// Unbalanced brackets fail, and a trailing name is flushed under the same not-an-int
			// rule.
			if (depth != 0) return false;
			if (buffer.Length > 0)
			{
				int tmp;
				string tmpS = buffer.ToString();
				if (int.TryParse(tmpS, out tmp))
					return false;
				address.Add(tmpS);
				buffer.Clear();
			}
			return true;
		}
	}
}

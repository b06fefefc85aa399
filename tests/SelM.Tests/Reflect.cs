/*
 * Lets tests call non-public instance methods and read non-public instance fields of forms by
 * name.
 */
using System;
using System.Reflection;

namespace SelM.Tests
{
    /// <summary>测试辅助：调用窗体的私有方法、读取私有字段</summary>
    public static class Reflect
    {
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static object Call(object o, string sMethod, params object[] args)
        {
            // The first method with the given name and argument count wins, so overloads are told
            // apart only by count. Private methods declared on base types are not among those
            // GetMethods returns.
            foreach (MethodInfo m in o.GetType().GetMethods(All))
                if (m.Name == sMethod && m.GetParameters().Length == args.Length)
                    return m.Invoke(o, args);
            throw new MissingMethodException(o.GetType().Name, sMethod);
        }

        /// <summary>按钮事件处理：sHandler(sender, EventArgs.Empty)</summary>
        public static void Click(object o, string sHandler)
        {
            Call(o, sHandler, null, EventArgs.Empty);
        }

        public static T Get<T>(object o, string sField)
        {
            // Walks up the base types because GetField on a type does not return private fields
            // declared on its bases.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(sField, All);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, sField);
        }
    }
}

// Stand-in for Unity's Android bridge: a Java class name is the full name of a C# class in stubs/Android, reached through reflection.
using System;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly Type type;
        internal readonly object instance;

        public AndroidJavaObject(string className, params object[] args)
        {
            type = ClassOf(className);
            instance = Activator.CreateInstance(type, Unwrap(args));
        }

        internal AndroidJavaObject(Type type, object instance)
        {
            this.type = type;
            this.instance = instance;
        }

        /// <summary>An unknown class throws, as on a device.</summary>
        internal static Type ClassOf(string className)
        {
            Type t = typeof(AndroidJavaObject).Assembly.GetType(className);
            if (t == null) throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
            return t;
        }

        public void Call(string methodName, params object[] args) => Invoke(instance, methodName, args);
        public T Call<T>(string methodName, params object[] args) => Result<T>(Invoke(instance, methodName, args));
        public void CallStatic(string methodName, params object[] args) => Invoke(null, methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Result<T>(Invoke(null, methodName, args));

        public T GetStatic<T>(string fieldName)
        {
            // Unlike Unity, which reads only a Java static field, this stub falls back to a static
            // C# property of the same name.
            FieldInfo f = type.GetField(fieldName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) return Result<T>(f.GetValue(null));
            PropertyInfo p = type.GetProperty(fieldName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (p == null) throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
            return Result<T>(p.GetValue(null));
        }

        /// <summary>
        /// Empty in this stub; Unity's Dispose releases the JNI reference to the Java object.
        /// </summary>
        public void Dispose() { }

        object Invoke(object target, string methodName, object[] args)
        {
            args = Unwrap(args ?? new object[] { null });
            BindingFlags flags = (target == null ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.Public;
            foreach (MethodInfo m in type.GetMethods(flags))
            {
                ParameterInfo[] ps = m.GetParameters();
                // Unity picks the Java method whose signature matches the argument types. This
                // stub takes the first public method with the same name and argument count, then
                // converts each argument to that method's parameter type.
                if (m.Name != methodName || ps.Length != args.Length) continue;
                object[] actual = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    Type pt = ps[i].ParameterType;
                    actual[i] = args[i] == null || pt.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], pt, CultureInfo.InvariantCulture);
                }
                try
                {
                    return m.Invoke(target, actual);
                }
                catch (TargetInvocationException e)
                {
                    throw new AndroidJavaException(e.InnerException.ToString());
                }
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName);
        }

        static object[] Unwrap(object[] args)
        {
            object[] result = new object[args.Length];
            for (int i = 0; i < args.Length; i++) result[i] = args[i] is AndroidJavaObject j ? j.instance : args[i];
            return result;
        }

        static T Result<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return value == null ? default(T) : (T)(object)Wrap(value);
            if (value == null) return default(T);
            return value is T t ? t : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        internal static object Wrap(object value)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value is AndroidJavaObject || value is AndroidJavaProxy) return value;
            return new AndroidJavaObject(value.GetType(), value);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(ClassOf(className), null) { }
    }

    /// <summary>A C# object that stands for a Java interface; the native side calls it back by method name.</summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        /// <summary>Finds the proxy's method by name (private ones too), wraps Java objects among the arguments, and returns the method's own result.</summary>
        public object Invoke(string methodName, params object[] args)
        {
            args = args ?? new object[0];
            for (Type t = GetType(); t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != methodName || m.GetParameters().Length != args.Length) continue;
                    object[] wrapped = new object[args.Length];
                    for (int i = 0; i < args.Length; i++) wrapped[i] = AndroidJavaObject.Wrap(args[i]);
                    return Engine.Call(this, m, wrapped);
                }
            }
            throw new AndroidJavaException("No such proxy method: " + javaInterface + "." + methodName);
        }
    }
}

namespace AOT
{
    /// <summary>Marks a static method that native code calls back (IL2CPP/AOT).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}

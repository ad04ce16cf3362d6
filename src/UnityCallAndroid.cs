/*
 * Wraps Unity's AndroidJavaClass to call static Java methods, with or without a return value, and
 * to read static Java fields. Each call disposes the class reference afterwards through using.
 */
using UnityEngine;

public class UnityCallAndroid
{
    //调用原生（android）
    public static T CallStaticFunction<T>(string javaClassName, string methodName, params object[] args)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass(javaClassName))
        {
            // args are passed unchanged as the Java method's parameters.
            return cls.CallStatic<T>(methodName, args);
        }
    }
    public static void CallStaticFunction(string javaClassName, string methodName, params object[] args)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass(javaClassName))
        {
            cls.CallStatic(methodName, args);
        }
    }
    //获取原生（android）静态变量值
    public static T GetStaticVariable<T>(string javaClassName, string fieldName)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass(javaClassName))
        {
            return cls.GetStatic<T>(fieldName);
        }
    }
}

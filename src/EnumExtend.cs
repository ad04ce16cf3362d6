/*
 * Turns an enum type into an array, a list or a length, picks a random member, and finds a member
 * by its number or its name. The lookup by number checks Enum.IsDefined first and falls back to
 * default(T) with a log message. The lookup by name lets Enum.Parse throw on an unknown name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

    public class EnumExtend : SingleClass<EnumExtend>
    {

        public T[] EnumToAry<T>()
        {
            return Enum.GetValues(typeof(T)) as T[];
        }

        public int getEnumLength<T>()
        {
            T[] array = Enum.GetValues(typeof(T)) as T[];
            return array.Length;
        }

        public List<T> EnumToList<T>()
        {
            return new List<T>(Enum.GetValues(typeof(T)) as T[]);
        }



        public T GetRandomEnumMember<T>()
        {
            var enumMembers = EnumToAry<T>();
            // The integer Random.Range excludes its upper bound, so the index runs from 0 to
            // Length-1.
            return enumMembers[UnityEngine.Random.Range(0, enumMembers.Length)];
        }


        /// <summary>
        /// 根据枚举常数值获取枚举成员
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="constantValue">枚举常数值</param>
        /// <returns></returns>
        public T GetEnumMember<T>(int constantValue)
        {
            var ret = default(T);
            if (Enum.IsDefined(typeof(T), constantValue))
            {
                // Enum.Parse accepts numeric text, so 3 becomes the member whose value is 3.
                ret = GetEnumMember<T>(constantValue.ToString());
            }
            else
            {
                // For an undefined number the caller gets default(T), the enum's zero value.
                Debug.Log("不存在具有指定值的常数");
            }
            return ret;
        }



        /// <summary>
        /// 根据枚举成员名称获取枚举成员
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="memberName">枚举成员名称字符串</param>
        /// <returns></returns>
        public T GetEnumMember<T>(string memberName)
        {
            return (T)Enum.Parse(typeof(T), memberName);
        }
    
}

using System;

namespace X.CommLib.Miscellaneous
{
    /// <summary>
    /// 组合标志枚举值
    /// </summary>
    public class EnumExtensions<T> where T : struct
    {
        private long value;

        /// <summary>
        /// The given values are combined with a bitwise or.
        /// </summary>
        public EnumExtensions(T[] values)
        {
            Array.ForEach(values, item => value |= Convert.ToInt64(item));
        }

        /// <summary>
        /// 去掉指定标志，返回剩余的组合值
        /// </summary>
        public T Remove(T flag)
        {
            value &= ~Convert.ToInt64(flag);
            return (T)Enum.ToObject(typeof(T), value);
        }
    }
}

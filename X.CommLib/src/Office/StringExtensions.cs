/*
 * String helpers that can be called as extension methods: an ordinal equality test that can ignore
 * case, and a null-or-whitespace check.
 */
using System;

namespace X.CommLib.Office
{
    /// <summary>
    /// 字符串扩展方法
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// 比较两个字符串是否相同
        /// </summary>
        public static bool Same(this string value, string other, bool ignoreCase)
        {
            // The ordinal comparison ignores culture. Two nulls compare equal, and null never
            // equals a non-null string.
            return string.Equals(value, other, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
        }

        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}

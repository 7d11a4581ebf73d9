using System;

namespace X.CommLib.Net.Miscellaneous
{
    public static class JsCodeHelper
    {
        /// <summary>
        /// Kind is Unspecified, so subtraction ignores time zones; the result depends on the kind
        /// of the date passed in.
        /// </summary>
        public readonly static DateTime JsZeroDateTime = new DateTime(1970, 1, 1);
        /// <summary>
        /// 获取js 时间
        /// </summary>
        /// <returns></returns>
        public static long GetDateTime()
        {
            // Uses local time, so the value differs from a true JavaScript timestamp by the local
            // UTC offset.
            return GetDateTime(DateTime.Now);
        }
        /// <summary>
        /// 获取js 时间
        /// </summary>
        /// <returns></returns>
        public static long GetUtcDateTime()
        {
            return GetDateTime(DateTime.UtcNow);
        }
        /// <summary>
        /// 转换为.net 时间 
        /// </summary>
        /// <returns></returns>
        public static DateTime ParseJsDateTime(long time)
        {
            // Returns an Unspecified-kind date; for example 86400000 gives 1970-01-02 00:00.
            return JsZeroDateTime.AddMilliseconds(time);
        }
        /// <summary>
        /// 获取js 时间 
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static long GetDateTime(DateTime dateTime)
        {
            // Convert.ToInt64 rounds to nearest even, so 1.5 ms becomes 2 and 2.5 ms becomes 2.
            return Convert.ToInt64((dateTime - JsZeroDateTime).TotalMilliseconds);
        }
        /// <summary>
        /// Math.random
        /// </summary>
        /// <returns></returns>
        public static double Random()
        {
            // Seeding from a fresh Guid gives each call a different seed, avoiding the same value
            // from two Random instances made within one clock tick.
            return new Random(Guid.NewGuid().GetHashCode()).NextDouble();
        }
    }
}

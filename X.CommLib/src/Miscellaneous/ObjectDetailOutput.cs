using System;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;

namespace X.CommLib.Miscellaneous
{
    /// <summary>
    /// 对象详细信息输出
    /// </summary>
    public class ObjectDetailOutput
    {
        private readonly object value;

        public ObjectDetailOutput(object value)
        {
            this.value = value;
        }

        /// <summary>
        /// 转换字符串为指定类型，无法转换时返回默认值
        /// </summary>
        public static T Convert<T>(string value, T defaultValue)
        {
            try
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
            }
            catch (Exception)
            {
                // Type converters wrap parse failures in a plain Exception, so any failure falls
                // back to the default value.
                return defaultValue;
            }
        }

        /// <summary>
        /// 以 JSON 格式输出对象的公共属性
        /// </summary>
        public static string ToString(object value)
        {
            return JsonConvert.SerializeObject(value, Formatting.Indented);
        }

        /// <summary>
        /// 获取枚举值的描述（DescriptionAttribute），没有描述时返回其名称
        /// </summary>
        public string GetDescription()
        {
            if (value == null)
            {
                return string.Empty;
            }
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return attribute?.Description ?? value.ToString();
        }
    }
}

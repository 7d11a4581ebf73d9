using System.ComponentModel;

namespace X.CommLib.Net.RasManagement
{
    /// <summary>
    /// 拨号连接所在的地址本
    /// </summary>
    public enum RasBookType
    {
        [Description("所有用户地址本")]
        AllUsers,
        [Description("当前用户地址本")]
        User
    }

    /// <summary>
    /// 拨号参数
    /// </summary>
    public class RasDialParams
    {
        /// <summary>
        /// 连接名称
        /// </summary>
        public string ConnName { get; set; }

        /// <summary>
        /// 账号
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        public string Pass { get; set; }

        /// <summary>
        /// 地址本
        /// </summary>
        public RasBookType BookType { get; set; }
    }
}

/*
 * Holds the settings for one dial-up connection on top of RasDialParams: whether it is enabled,
 * whether its entry is created automatically, and how long to stay online, stay offline and wait
 * after an error. Every constructor chains to the bool one, which sets the timing defaults.
 * ToString writes one labelled line per setting, and VerifyParams rejects an enabled connection
 * that has no name.
 */
using System;
using System.Text;

namespace X.CommLib.Net.RasManagement
{
    public class RasConnectionParams : RasDialParams
    {
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(String.Format("连接名:{0}", this.ConnName));
            sb.AppendLine(String.Format("账号:{0}", this.Account));
            sb.AppendLine(String.Format("密码:{0}", this.Pass));

            // BookType is shown through ObjectDetailOutput's GetDescription rather than as its raw
            // value.
            sb.AppendLine(String.Format("地址本:{0}", new X.CommLib.Miscellaneous.ObjectDetailOutput(this.BookType).GetDescription()));



            sb.AppendLine(String.Format("启用:{0}", this.Enable));
            sb.AppendLine(String.Format("自动创建:{0}", this.AutoCreateEntry));
            sb.AppendLine(String.Format("在线时长:{0}", this.OnlineTimeSpan));
            sb.AppendLine(String.Format("断线时长:{0}", this.OfflineTimeSpan));
            sb.AppendLine(String.Format("错误暂停:{0}", this.ErrorTimeSpan));

            return sb.ToString();
        }


        /// <summary>
        /// 普通拨号 拉号 到插入作用相同  无需创建
        /// 宽带连接 会自动创建 无需指定 
        /// 得到拨号入口即可
        /// 
        /// </summary>
        public bool AutoCreateEntry { get; set; }

        public RasConnectionParams(string connname, TimeSpan onlineTimeSpan, TimeSpan offlineTimeSpan)
            : this(true)
        {
            this.ConnName = connname;
            this.OnlineTimeSpan = onlineTimeSpan;
            this.OfflineTimeSpan = offlineTimeSpan;
        }

        public RasConnectionParams(bool enable)
        {
            this.Enable = enable;


            // Defaults are one hour online, 60 seconds offline and five minutes before retrying
            // after an error.
            this.OnlineTimeSpan = TimeSpan.FromHours(1);
            this.OfflineTimeSpan = TimeSpan.FromSeconds(60);
            this.ErrorTimeSpan = TimeSpan.FromMinutes(5);

        }
        public RasConnectionParams() : this(true) { }
        public bool Enable { get; set; }


        /// <summary>
        /// 获取或设置在线时长
        /// </summary>
        public TimeSpan OnlineTimeSpan
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置离线时长
        /// </summary>
        public TimeSpan OfflineTimeSpan
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置错误时长
        /// </summary>
        /// <remarks>当重拨失败的时候 等待多久再尝试</remarks>
        public TimeSpan ErrorTimeSpan
        {
            get;
            set;
        }



        protected void VerifyParams()
        {
            // Only an enabled connection needs a name; a disabled one passes with an empty
            // ConnName.
            if (this.Enable && String.IsNullOrEmpty(this.ConnName))
            {
                throw new NotSupportedException("请定义拨号连接的名称");
            }
        }

    }
}

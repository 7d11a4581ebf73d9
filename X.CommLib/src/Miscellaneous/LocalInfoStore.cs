using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace X.CommLib.Miscellaneous
{
    /// <summary>
    /// 以 JSON 文件保存本地信息
    /// </summary>
    public class LocalInfoStore<T>
    {
        private readonly string filePath;

        /// <summary>
        /// A null directory is the running program's folder under the user's local application
        /// data; a null file name is the full name of T with ".json".
        /// </summary>
        public LocalInfoStore(string directory, string fileName)
        {
            var program = Assembly.GetEntryAssembly() ?? typeof(LocalInfoStore<T>).Assembly;
            directory = directory ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), program.GetName().Name);
            filePath = Path.Combine(directory, fileName ?? typeof(T).FullName + ".json");
        }

        /// <summary>
        /// 读取信息，文件不存在时返回默认值
        /// </summary>
        public T ReadData(T defaultValue)
        {
            if (!File.Exists(filePath))
            {
                return defaultValue;
            }
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath));
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        public void StoreData(T data)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            File.WriteAllText(filePath, JsonConvert.SerializeObject(data, Formatting.Indented));
        }
    }
}

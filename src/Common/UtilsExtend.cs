using HM.Model.PublicModel;
using Newtonsoft.Json;
using System.Data;

namespace Common
{
    /// <summary>
    /// 扩展方法
    /// </summary>
    public static class UtilsExtend
    {
        /// <summary>
        /// 转为Json字符串
        /// </summary>
        /// <param name="execResult"></param>
        /// <returns></returns>
        public static string ToJson(this ExecResult execResult)
        {
            return JsonConvert.SerializeObject(execResult);
        }

        /// <summary>
        /// 将dataTable转为json模型
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ToJsonModel(this DataTable dt)
        {
            // Json.NET writes a DataTable as an array of row objects; trimming the brackets turns
            // a single-row table into one object, and an empty table becomes {}.
            return dt.Rows.Count == 0? "{}": JsonConvert.SerializeObject(dt).TrimStart('[').TrimEnd(']');
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using System.Data;
using System.IO;

namespace LANVANO.HDVideo.Common.Utils
{
    public class ConvertUtil
    {
        /// <summary>
        /// 序列化Json字符串
        /// </summary>
        /// <param name="o">传入对象类</param>
        /// <returns></returns>
        public static string SerializeObject(object o)
        {
            return JsonConvert.SerializeObject(o);
        }

        #region 反序列化Json对象
        /// <summary>
        /// 将json反序列化泛型对象
        /// </summary>
        /// <typeparam name="T">泛型对象</typeparam>
        /// <param name="json">json</param>
        /// <returns>泛型对象</returns>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            StringReader sr = new StringReader(json);
            // A JSON null gives null through the as-cast. Malformed JSON, or a shape that does not
            // fit T, throws from Json.NET instead.
            return serializer.Deserialize(new JsonTextReader(sr), typeof(T)) as T;
        }

        /// <summary>
        /// 将json反序列化List泛型对象
        /// </summary>
        /// <typeparam name="T">泛型对象</typeparam>
        /// <param name="json">json</param>
        /// <returns>泛型对象集合</returns>
        public static List<T> DeserializeJsonToList<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            StringReader sr = new StringReader(json);
            // Expects a JSON array. A JSON null gives null.
            return serializer.Deserialize(new JsonTextReader(sr), typeof(List<T>)) as List<T>;
        }

        /// <summary>
        /// 反序列化匿名类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <param name="anonymousTypeObject"></param>
        /// <returns></returns>
        public static T DeserializeAnonymousType<T>(string json, T anonymousTypeObject)
        {
            // The template object only supplies the type, and none of its values are copied into
            // the result.
            return JsonConvert.DeserializeAnonymousType(json, anonymousTypeObject);
        }
        #endregion

        /// <summary>
        /// UNIX时间转换为Datetime
        /// </summary>
        /// <param name="d"> unix时间戳 </param>
        /// <returns></returns>
        public static DateTime ConvertFromUnixTimestamp(double d)
        {
            // 当地时区
            return new DateTime(1970, 1, 1).AddSeconds(d).ToLocalTime();
        }

        /// <summary>
        /// DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time"> DateTime时间格式</param>
        /// <returns>Unix时间戳格式</returns>
        public static double ConvertToUnixTimestamp(DateTime time)
        {
            DateTime startTime = new System.DateTime(1970, 1, 1);
            // time is turned to UTC with its own date's offset, the reverse of ConvertFromUnixTimestamp.
            return (time.ToUniversalTime() - startTime).TotalSeconds;
        }
        /// <summary>
        /// Unicode字符串转化成一般字符串
        /// </summary>
        /// <param name="unicodeString">输入的字符串</param>
        /// <returns>输出的字符串</returns>
        public static string FromUnicodeString(string unicodeString)
        {
            return Regex.Unescape(unicodeString);
        }

        /// <summary>
        /// 将字符串中的汉字转换为Unicode码
        /// </summary>
        /// <param name="inputString">输入的字符串</param>
        /// <returns>输出的字符串</returns>
        public static string ToUnicodeString(string inputString)
        {
            StringBuilder sb = new StringBuilder();

            foreach (char c in inputString)
            {
                if (Regex.IsMatch(c.ToString(), "[\u4e00-\u9fa5]"))
                    sb.Append(@"\u" + ((int)c).ToString("x"));
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 采用反射+泛型对DataTable转Model实现数据处理不再需要worker进行设置.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static class ModelConvertHelper<T> where T : new()
        {
            /// <summary>
            /// 泛型转换 v1.0.0.4
            /// </summary>
            /// <param name="dt">DataTable</param>
            /// <returns></returns>
            public static IList<T> ConvertToModel(DataTable dt)
            {
                // 定义集合
                IList<T> ts = new List<T>();

                // 遍历DataTable中所有的数据行
                foreach (DataRow dr in dt.Rows)
                {
                    // 创建泛型对象
                    T t = new T();
                    // 获得此模型的所有属性
                    var properties = t.GetType().GetProperties();
                    // 获得所有属性
                    foreach (var pi in properties)
                    {
                        // 检查DataTable是否包含此列（列名==对象的属性名）
                        if (dt.Columns.Contains(pi.Name))
                        {
                            //判断此属性是否有Setter（无Setter不能赋值哦）
                            if (!pi.CanWrite) continue;

                            // 取值
                            object value = dr[pi.Name];

                            // 如果非空，则赋给对象的属性
                            if (value != DBNull.Value)
                                pi.SetValue(t, Convert.ChangeType(value, pi.PropertyType), null);
                        }
                    }
                    // 对象添加到泛型集合中
                    ts.Add(t);
                }
                // One object per row. Properties match columns by name, and the column lookup
                // ignores case. Values are converted to the property's type, so a column type that
                // cannot be converted throws. DBNull leaves the property at its default, and an
                // empty table gives an empty list.
                return ts;
            }
        }
    }
}

using System;

namespace LANVANO.HDVideo.DAL
{
    /// <summary>
    /// 自定义属性特性 用于标识类的属性 主要用于标记需要与数据库表映的属性关系
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ModalPropertyAttribute : Attribute
    {
        /// <summary>
        /// 是否需要转换json数据 如果是 则将该值通过json对象序列化
        /// </summary>
        public bool IsConvert { get; set; }
        /// <summary>
        /// 是否主键
        /// </summary>
        public bool IsPrimaryKey { get; set; }
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// 数据表的字段名称
        /// </summary>
        public string DbFieldName { get; set; }
    }
}

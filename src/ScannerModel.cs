using System;
using System.Collections.Generic;

namespace ScannerLibrary
{
    /// <summary>
    /// 扫描仪属性值
    /// </summary>
    public class ScannerPropertyValue
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 属性Id
        /// </summary>
        public int Id;

        /// <summary>
        /// 属性值
        /// </summary>
        public string Value;

        /// <summary>
        /// 是否为矢量
        /// </summary>
        public bool IsVector;

        /// <summary>
        /// 是否有子类型
        /// </summary>
        public bool HasSubtype;

        /// <summary>
        /// 子类型
        /// </summary>
        public WIA.WiaSubType SubType;

        /// <summary>
        /// 子类型默认值
        /// </summary>
        public object SubTypeDefault;

        /// <summary>
        /// 子类型最大值
        /// </summary>
        public int SubTypeMax;

        /// <summary>
        /// 子类型最小值
        /// </summary>
        public int SubTypeMin;

        /// <summary>
        /// 子类型步长
        /// </summary>
        public int SubTypeStep;
        /// <summary>
        /// 类型
        /// </summary>
        public int Type;
        /// <summary>
        /// 是否是只读的
        /// </summary>
        public bool IsReadOnly;

        /// <summary>
        /// 值
        /// </summary>
        public List<Object> Values;

        /// <summary>
        /// 值的描述
        /// </summary>
        public List<string> ValuesDescription;

        /// <summary>
        /// 扫描属性
        /// </summary>
        public WIA.Property WIAProperty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ScannerPropertyValue()
        {
            // Both lists start empty rather than null, so code that fills them can call Add
            // directly. Because the fields are public and writable, a caller can still replace
            // either list with null later.
            this.Values = new List<object>();
            // The descriptions list is set up on its own and nothing here ties its length to
            // Values. A property with no listed choices leaves both lists at zero items.
            this.ValuesDescription = new List<string>();
        }   
    }

    /// <summary>
    /// 扫描仪信息类
    /// </summary>
    public class ScannerModel
    {
        /// <summary>
        /// 设备ID
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// 制造商
        /// </summary>
        public string Manufacturer { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 唯一Id
        /// </summary>
        public string UniqueDeviceId { get; set; }

        /// <summary>
        /// 扫描仪的类型
        /// </summary>
        public ScannerType ScannerType { get; set; }
    }
}

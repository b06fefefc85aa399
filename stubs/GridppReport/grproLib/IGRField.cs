using System;

namespace grproLib
{
    /// <summary>报表字段（Grid++Report 替身；真组件中为接口）</summary>
    public class IGRField
    {
        internal IGRField(string sName) { Name = sName; }

        public string Name { get; }
        public string RunningDBField => Name;
        public object Value { get; set; }
        public string AsString
        {
            get { return Value == null || Value == DBNull.Value ? "" : Convert.ToString(Value); }
            set { Value = value; }
        }
    }
}

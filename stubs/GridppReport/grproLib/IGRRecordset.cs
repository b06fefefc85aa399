using System;
using System.Collections.Generic;

namespace grproLib
{
    /// <summary>明细记录集（Grid++Report 替身；真组件中为接口）：Post 前触发 BeforePostRecord，再记下各字段值</summary>
    public class IGRRecordset
    {
        internal Action BeforePost;
        internal readonly List<string[]> Records = new List<string[]>();

        public IGRFields Fields { get; } = new IGRFields();

        public void Append()
        {
            foreach (IGRField f in Fields.Items) f.Value = null;
        }

        public void Post()
        {
            BeforePost?.Invoke();
            Records.Add(Fields.Items.ConvertAll(f => f.AsString).ToArray());
        }
    }
}

using System.Collections;
using System.Collections.Generic;

namespace grproLib
{
    /// <summary>记录集的字段集合（Grid++Report 替身；真组件中为接口）</summary>
    public class IGRFields : IEnumerable
    {
        internal readonly List<IGRField> Items = new List<IGRField>();

        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }
}

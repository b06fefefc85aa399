using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace grproLib
{
    /// <summary>两代替身共用：读纯文本模板、查字段、取数并把结果写成文本</summary>
    internal class ReportTemplate
    {
        private string sPath = "";
        private int iHeadCount;

        public Action BeforePost;
        public IGRDetailGrid DetailGrid { get; private set; } = new IGRDetailGrid();

        public bool Load(string sFile)
        {
            sPath = sFile;
            DetailGrid = new IGRDetailGrid();
            DetailGrid.Recordset.BeforePost = () => BeforePost?.Invoke();
            List<IGRField> oHead = new List<IGRField>(), oDetail = new List<IGRField>();
            if (!File.Exists(sFile)) return false;
            List<IGRField> oCur = oHead;
            foreach (string sLine in File.ReadAllLines(sFile))
            {
                string s = sLine.Trim();
                if (s == "[表头]") oCur = oHead;
                else if (s == "[明细]") oCur = oDetail;
                else if (s != "" && !s.StartsWith("#")) oCur.Add(new IGRField(s));
            }
            iHeadCount = oHead.Count;
            DetailGrid.Recordset.Fields.Items.AddRange(oHead);
            DetailGrid.Recordset.Fields.Items.AddRange(oDetail);
            return true;
        }

        public IGRField FieldByName(string sName)
        {
            return DetailGrid.Recordset.Fields.Items.Find(f => string.Equals(f.Name, sName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>触发取数，写出 模板.kind.txt：表头字段取最后一条记录的值，其后每条记录一行（制表符分隔）</summary>
        public void Output(Action fetch, string sKind)
        {
            IGRRecordset rs = DetailGrid.Recordset;
            rs.Records.Clear();
            rs.Append();
            fetch();
            List<IGRField> oFields = rs.Fields.Items;
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("模板: " + sPath);
            sb.AppendLine("[表头]");
            string[] oLast = rs.Records.Count > 0 ? rs.Records[rs.Records.Count - 1] : null;
            for (int i = 0; i < iHeadCount; i++)
                sb.AppendLine(oFields[i].Name + "=" + (oLast == null ? oFields[i].AsString : oLast[i]));
            sb.AppendLine("[明细]");
            sb.AppendLine(string.Join("\t", oFields.GetRange(iHeadCount, oFields.Count - iHeadCount).ConvertAll(f => f.Name)));
            foreach (string[] r in rs.Records)
                sb.AppendLine(string.Join("\t", r, iHeadCount, r.Length - iHeadCount));
            File.WriteAllText(sPath + "." + sKind + ".txt", sb.ToString(), Encoding.UTF8);
        }
    }
}

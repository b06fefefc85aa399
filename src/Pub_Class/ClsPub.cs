/*
 * Shared helpers for the forms: lenient converters that turn null, DBNull and unparsable values
 * into 0, empty text, false or 1900-01-01; process-wide state such as the current user; enums that
 * give each form's own status and OK spellings common values; and database helpers. Security_Log,
 * CreateBillCode and GetServerDate each send one statement through a new ClsCN and treat a null
 * DataSet as failure.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SQLHelper;

namespace Pub_Class
{
    /// <summary>
    /// 公用类：类型转换、全局变量、单据状态、权限检查与单据编号
    /// </summary>
    public static class ClsPub
    {
        #region 全局变量
        /// <summary>
        /// Filled by the two-argument ClsSqlHelper.RunProcReturn: empty after a successful
        /// statement, the exception message after a failed one.
        /// </summary>
        public static string sExeReturnInfo = "";   //最近一次执行的返回信息
        public static string CurUserName = "";      //当前用户
        public static string AppPath = "";          //程序目录，不带末尾斜杠
        public static Color EditColor = Color.LightYellow;
        public static Color ViewColor = Color.White;
        #endregion

        #region 枚举
        /// <summary>
        /// 单据状态。各窗体沿用各自的命名，同义名取同一值：
        /// 新增=0（默认值即新增）、浏览=1、修改=2、复制=3；数据库状态 Input=1
        /// </summary>
        public enum Enum_BillStatus
        {
            //新增
            AddNew = 0, Add = 0, Bill_Add = 0, Sub_Add = 0, ReportAdd = 0, bsAdd = 0, bsAddNew = 0, bsAdding = 0, NEW = 0, 新增 = 0,
            //浏览
            Show = 1, View = 1, Browser = 1, Bill_Current = 1, Sub_Browse = 1, ReportView = 1, bsNull = 1, bsRead = 1, bsBrowsing = 1, bsBrowse = 1, QUERY = 1, 浏览 = 1,
            /// <summary>
            /// Case matters: edit and modif are 1, but Edit and EDIT are 2. ToString on a value may
            /// print any of its aliases.
            /// </summary>
            FormShow = 1, Read = 1, enView = 1, UPDATE_ = 1, BillStatus_View = 1, eBS_Browse = 1, modif = 1, BillChange = 1, edit = 1,
            BillList = 1, BrowseBill = 1, VIEW_BILL = 1, CHECK_BILL = 1, Browse = 1, HasRead = 1, ReadOnly = 1, BillShow = 1,
            //修改
            Editing = 2, Edit = 2, Modify = 2, Bill_Edit = 2, Sub_Edit = 2, ReportEdit = 2, bsEdit = 2, bsEditing = 2, EDIT = 2,
            //复制(另存)
            Replace = 3, Copy = 3, Bill_Copy = 3, Sub_Copy = 3, bsCopy = 3, bsChanging = 3, COPY = 3, bsMoveTo = 3,
            //数据库中的录入状态
            Input = 1
        }

        /// <summary>对话框返回标记，各窗体的“确定”同名异写，取同一值</summary>
        public enum Enum_OKTag
        {
            Cancel = 0,
            OK = 1, ok = 1, Yes = 1, TagOK = 1, Success = 1, OKYes = 1, bOK = 1
        }

        public enum Enum_Log_Type { EL_Right_Check = 1 }
        public enum Enum_FunctionType { NormalType = 1 }
        public enum SecurityLog_Style : short { SecuritystyleWrite = 1 }
        //以下三者不经转换直接作为日志类型传入 Security_Log，故为整型常量
        public static class Enum_FunPara { public const int FunPer = 1; }
        public static class Enum_LogType { public const int Security = 1; }
        public static class SecurityLog { public const int Edit = 1; }
        #endregion

        #region 类型转换
        /// <summary>
        /// Tries a whole-number parse, then a double parse truncated toward zero, so "12.7" gives
        /// 12 and "-3.9" gives -3. Null, DBNull and any other text give 0.
        /// </summary>
        public static long isLong(object o)
        {
            if (o == null || o == DBNull.Value) return 0;
            long l;
            if (long.TryParse(o.ToString().Trim(), out l)) return l;
            double d;
            if (double.TryParse(o.ToString().Trim(), out d)) return (long)d;
            return 0;
        }

        public static int isInt(object o)
        {
            return (int)isLong(o);
        }

        public static double isDoule(object o)
        {
            if (o == null || o == DBNull.Value) return 0;
            double d;
            return double.TryParse(o.ToString().Trim(), out d) ? d : 0;
        }

        /// <summary>按位数四舍五入，返回文本</summary>
        public static string isDoule(object o, int iDigits)
        {
            // Math.Round rounds halves to even and adds no trailing zeros: 2.5 at 0 digits gives
            // "2", 3.5 gives "4", and 1.5 at 2 digits gives "1.5".
            return Math.Round(isDoule(o), iDigits).ToString();
        }

        public static float isSingle(object o)
        {
            return (float)isDoule(o);
        }

        public static string isStrNull(object o)
        {
            if (o == null || o == DBNull.Value) return "";
            return o.ToString();
        }

        public static DateTime isDate(object o)
        {
            if (o is DateTime) return (DateTime)o;
            DateTime d;
            if (o != null && o != DBNull.Value && DateTime.TryParse(o.ToString(), out d)) return d;
            return new DateTime(1900, 1, 1);
        }

        public static bool isBool(object o)
        {
            if (o is bool) return (bool)o;
            // The text is trimmed and upper-cased, so " y ", "true", "1" and "是" give true. Null,
            // "0" and any other text give false.
            string s = isStrNull(o).Trim().ToUpper();
            return s == "1" || s == "TRUE" || s == "Y" || s == "是";
        }

        public static string BoolToString(bool b)
        {
            return b ? "1" : "0";
        }
        #endregion

        #region 权限、单据编号、服务器日期
        /// <summary>
        /// 检查用户是否拥有权限 sRightName；无权限且 bShowMsg 时提示
        /// </summary>
        public static bool Security_Log(string sRightName, int iLogType, bool bShowMsg, string sUserName)
        {
            string sErr = "";
            // Apostrophes are doubled so names that contain one stay inside the SQL string
            // literals. A null name throws here.
            DataSet ds = new ClsCN().RunProcReturn("select count(*) from Gy_UserRight where HUserName='" + sUserName.Replace("'", "''")
                + "' and HRightName='" + sRightName.Replace("'", "''") + "'", "Gy_UserRight", ref sErr);
            // A failed query (null DataSet) denies access just as a zero count does. Its error
            // text in sErr is appended to the message.
            if (ds != null && isLong(ds.Tables[0].Rows[0][0]) > 0)
                return true;
            if (bShowMsg)
                MessageBox.Show("用户[" + sUserName + "]没有[" + sRightName + "]的权限！" + sErr, "提示");
            return false;
        }

        /// <summary>
        /// 按单据编号规则取下一个单据号；bSave 为真时占用该号
        /// </summary>
        public static string CreateBillCode(string sBillType, ref string sErr, bool bSave)
        {
            string sType = sBillType.Replace("'", "''");
            // With bSave, LAST_INSERT_ID(HCurNo+1) stores the new counter and keeps it per
            // connection, so the select in the same batch returns the number this call took, even
            // when other callers run at the same time. Without bSave nothing is reserved, and two
            // previews can show the same code.
            string sql = bSave
                ? "update Xt_BillCodeRule set HCurNo=LAST_INSERT_ID(HCurNo+1) where HBillType='" + sType + "';"
                  + "select HPrefix,HLength,LAST_INSERT_ID() from Xt_BillCodeRule where HBillType='" + sType + "'"
                : "select HPrefix,HLength,HCurNo+1 from Xt_BillCodeRule where HBillType='" + sType + "'";
            DataSet ds = new ClsCN().RunProcReturn(sql, "Xt_BillCodeRule", ref sErr);
            if (ds == null) return "";
            if (ds.Tables[0].Rows.Count == 0)
            {
                sErr = "单据类型[" + sBillType + "]没有设置编号规则";
                return "";
            }
            DataRow r = ds.Tables[0].Rows[0];
            // The code is the prefix plus the number zero-padded to HLength: "XS", 5 and 42 give
            // "XS00042". Longer numbers are not cut, so 123456 gives "XS123456".
            return isStrNull(r[0]) + isLong(r[2]).ToString().PadLeft(isInt(r[1]), '0');
        }

        /// <summary>取服务器当前日期时间</summary>
        public static string GetServerDate(int iDays = -1)
        {
            DataSet ds = new ClsCN().RunProcReturn("select now()", "ServerDate");
            // Uses the database server's clock and falls back to the local clock if the query
            // fails. The text follows the current culture's date format.
            return (ds == null ? DateTime.Now : isDate(ds.Tables[0].Rows[0][0])).ToString();
        }
        #endregion

        #region 表格
        /// <summary>
        /// 按“隐藏列设置”（BLL.Gy_GridView_Hide）保存的结果隐藏列。
        /// 列布局存于数据库表 Xt_GridLayout（键 sFormName），sAppPath 不再使用
        /// </summary>
        public static void HideGridView(DataGridView grd, string sFormName, string sAppPath)
        {
            foreach (DataRow r in DBUtility.Xt_BaseBillFun.ReadLayout(sFormName).Rows)
            {
                DataGridViewColumn c = DBUtility.Xt_BaseBillFun.FindCol(grd, isStrNull(r["HColName"]));
                // This only hides columns. Columns flagged with anything other than 1 keep their
                // current visibility, and layout rows that name no column of the grid are skipped.
                if (c != null && isInt(r["HHide"]) == 1) c.Visible = false;
            }
        }
        #endregion
    }
}

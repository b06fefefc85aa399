/*
 * Maintains the review record for a sales order: it can read, create or update, approve one of
 * five review items, clear approvals, send back, void, and page through records by bill number.
 * Each method returns success as a bool and puts a message in its ref string. A successful read
 * replaces omodel with a new object filled by reflection. CheckBill and CloseBill take an order ID
 * and go through OpenRecord, which loads the record, creates it if missing and refuses a sent-back
 * record. Every update goes through Change, which fails when no row was affected.
 */
using System;
using System.Data;
using System.Reflection;
using Pub_Class;
using SQLHelper;

namespace DAL
{
    /// <summary>
    /// 销售订单评审（单据类型 4510）：表 K3_SeOrderBill_CheckExtend，每张 K3 销售订单（HInterID）一条评审记录（内码 HItemID）。
    /// 读取、审核、退回按订单内码 HInterID；删除、反审核、恢复、作废按评审记录内码 HItemID（窗体如此调用）
    /// </summary>
    public class ClsK3_SeOrderBill_CheckExtend_Ctl
    {
        public string BillType = "4510";
        public Model.ClsK3_SeOrderBill_CheckExtend omodel = new Model.ClsK3_SeOrderBill_CheckExtend();

        private const string MainTable = "K3_SeOrderBill_CheckExtend";
        //五项审核：1 资料 2 超额 3 产能 4 成本 5 账龄
        private static readonly string[] CheckItems = { "HData", "HOverRate", "HProdAbility", "HCost", "HAccAge" };
        private static readonly string[] CheckNames = { "资料", "超额", "产能", "成本", "账龄" };

        #region 读写
        /// <summary>读取订单的评审记录；订单尚未评审时取订单的编号与客户，HItemID 为 0</summary>
        public bool ShowBill(long lInterID, ref string sReturn)
        {
            DataRow r = First("select * from " + MainTable + " where HInterID=" + lInterID, ref sReturn);
            // The fallback runs only when the first query succeeded but found no row (sReturn
            // still empty). The order query supplies bill number, customer and customer code with
            // status 2 and no HItemID column, which OpenRecord reads as not yet created.
            if (r == null && sReturn == "")
                r = First("select m.HInterID,m.HBillNo,m.HCusID,IFNULL(c.HNumber,'') as HCusNumber,2 as HStatus from Xs_SeOrderBill_K3Main m"
                    + " left join Gy_Customer c on c.HItemID=m.HCusID where m.HInterID=" + lInterID, ref sReturn);
            return Fill(r, "订单不存在", ref sReturn);
        }

        /// <summary>申请评审：按订单编号找到订单，写入（或更新）该订单的评审记录</summary>
        public bool AddBill(ref string sReturn)
        {
            // The order is found by omodel.HBillNo, not by omodel.HInterID, so HBillNo must be set
            // before calling.
            DataRow r = First("select HInterID,HCusID from Xs_SeOrderBill_K3Main where HBillNo='" + Str(omodel.HBillNo) + "'", ref sReturn);
            if (r == null)
            {
                if (sReturn == "")
                    sReturn = "订单[" + omodel.HBillNo + "]不存在";
                return false;
            }
            omodel.HInterID = ClsPub.isLong(r["HInterID"]);
            // A customer already on omodel is kept; only 0 is replaced by the order's customer.
            if (omodel.HCusID == 0)
                omodel.HCusID = ClsPub.isLong(r["HCusID"]);
            // When the insert hits a duplicate key, the existing row's bill number, customer,
            // customer code and status are overwritten instead. The select that follows then reads
            // back the record ID for this order.
            DataSet ds = Query("insert into " + MainTable + " (HInterID,HBillNo,HCusID,HCusNumber,HStatus) values (" + omodel.HInterID + ",'" + Str(omodel.HBillNo)
                + "'," + omodel.HCusID + ",'" + Str(omodel.HCusNumber) + "'," + omodel.HStatus + ") on duplicate key update HBillNo=values(HBillNo),"
                + "HCusID=values(HCusID),HCusNumber=values(HCusNumber),HStatus=values(HStatus);"
                + " select HItemID from " + MainTable + " where HInterID=" + omodel.HInterID, ref sReturn);
            if (ds == null)
                return false;
            omodel.HItemID = ClsPub.isLong(ds.Tables[0].Rows[0][0]);
            return true;
        }

        public bool DeleteBill(long lItemID, ref string sReturn)
        {
            return Change("delete from " + MainTable + " where HItemID=" + lItemID, ref sReturn);
        }
        #endregion

        #region 审核、退回、作废
        /// <summary>
        /// 审核一项（iStep 1 资料 2 超额 3 产能 4 成本 5 账龄），sReason 为审核意见；订单尚无评审记录时先建立。
        /// 已退回的评审、已审核的项目不能审核。sInfo 为结果说明
        /// </summary>
        public bool CheckBill(long lInterID, int iStep, string sReason, ref string sInfo)
        {
            // iStep 0 or 6 is rejected here; 1 to 5 map to array indexes 0 to 4.
            if (iStep < 1 || iStep > CheckItems.Length)
            {
                sInfo = "审核项目不正确";
                return false;
            }
            // OpenRecord may insert the record, so the first approval of an order creates the
            // review and sets that item in one call.
            if (!OpenRecord(lInterID, ref sInfo))
                return false;
            string sItem = CheckItems[iStep - 1];
            // For step 1, reflection reads omodel.HDataChecker; a non-empty checker means that
            // item has already been approved.
            if (ClsPub.isStrNull(omodel.GetType().GetField(sItem + "Checker").GetValue(omodel)) != "")
            {
                sInfo = CheckNames[iStep - 1] + "审核已完成,不能重复审核";
                return false;
            }
            // Str doubles the single quotes in the user name and note; the date is local time from
            // Now().
            if (!Change("update " + MainTable + " set " + sItem + "Checker='" + Str(ClsPub.CurUserName) + "'," + sItem + "CheckDate='" + Now()
                + "'," + sItem + "CheckNote='" + Str(sReason) + "' where HItemID=" + omodel.HItemID, ref sInfo))
                return false;
            sInfo = CheckNames[iStep - 1] + "审核完成";
            return true;
        }

        /// <summary>反审核：清除五项审核的审核人与日期</summary>
        public bool AbandonCheck(long lItemID, ref string sReturn)
        {
            string sSet = "";
            // For example, builds "HDataChecker='',HDataCheckDate='',HOverRateChecker='',..." for
            // all five items; the notes are kept.
            foreach (string sItem in CheckItems)
                sSet += (sSet == "" ? "" : ",") + sItem + "Checker=''," + sItem + "CheckDate=''";
            return Change("update " + MainTable + " set " + sSet + " where HItemID=" + lItemID, ref sReturn);
        }

        /// <summary>退回：记下退回人与日期；已退回的不能再退回</summary>
        public bool CloseBill(long lInterID, ref string sReturn)
        {
            // OpenRecord's HBacker check stops a second send-back.
            if (!OpenRecord(lInterID, ref sReturn))
                return false;
            return Change("update " + MainTable + " set HBacker='" + Str(ClsPub.CurUserName) + "',HBackDate='" + Now() + "' where HItemID=" + omodel.HItemID, ref sReturn);
        }

        public bool CancelClose(long lItemID, ref string sReturn)
        {
            // Clearing HBacker lets OpenRecord accept the record again.
            return Change("update " + MainTable + " set HBacker='',HBackDate=null where HItemID=" + lItemID, ref sReturn);
        }

        public bool Cancelltion(long lItemID, ref string sReturn)
        {
            // Voiding only stamps HDeleteMan and HDeleteDate; OpenRecord checks HBacker, not these
            // fields.
            return Change("update " + MainTable + " set HDeleteMan='" + Str(ClsPub.CurUserName) + "',HDeleteDate='" + Now() + "' where HItemID=" + lItemID, ref sReturn);
        }

        public bool AbandonCancelltion(long lItemID, ref string sReturn)
        {
            return Change("update " + MainTable + " set HDeleteMan='',HDeleteDate='' where HItemID=" + lItemID, ref sReturn);
        }

        /// <summary>读出订单的评审记录（没有时建立）；已退回的不能再操作</summary>
        private bool OpenRecord(long lInterID, ref string sReturn)
        {
            if (!ShowBill(lInterID, ref sReturn))
                return false;
            if (omodel.HItemID == 0 && !AddBill(ref sReturn))
                return false;
            if (omodel.HBacker != "")
            {
                sReturn = "评审已退回";
                return false;
            }
            return true;
        }
        #endregion

        #region 翻页（按订单编号）
        public bool GetLastBill(ref string sReturn)
        {
            // With no where clause and descending order, this gives the highest bill number.
            return Move("", "desc", ref sReturn);
        }

        public bool GetPrevousBill(ref string sReturn, string sBillNo)
        {
            // Previous is the largest bill number below sBillNo and next is the smallest above it.
            // The comparison is on text, so "SO10" comes before "SO9".
            return Move(" where HBillNo<'" + Str(sBillNo) + "'", "desc", ref sReturn);
        }

        public bool GetNextBill(ref string sReturn, string sBillNo)
        {
            return Move(" where HBillNo>'" + Str(sBillNo) + "'", "asc", ref sReturn);
        }

        /// <summary>按订单编号取一条评审记录；没有时返回 false，当前记录不变</summary>
        private bool Move(string sWhere, string sOrder, ref string sReturn)
        {
            // When no row is found, Fill returns before touching omodel, so the current record
            // stays loaded.
            return Fill(First("select * from " + MainTable + sWhere + " order by HBillNo " + sOrder + " limit 1", ref sReturn), "没有单据了", ref sReturn);
        }
        #endregion

        #region 数据库
        /// <summary>把一行读入 omodel；没有行时返回 false，sReturn 为查询的错误或 sNone</summary>
        private bool Fill(DataRow r, string sNone, ref string sReturn)
        {
            if (r == null)
            {
                if (sReturn == "")
                    sReturn = sNone;
                return false;
            }
            // A new model is created so fields missing from the row do not keep values from the
            // previous record.
            omodel = new Model.ClsK3_SeOrderBill_CheckExtend();
            foreach (FieldInfo f in omodel.GetType().GetFields())
            {
                object o = r.Table.Columns.Contains(f.Name) ? r[f.Name] : null;
                // String fields go through isStrNull and DateTime fields through isDate. Every
                // other field type is read with isLong and converted to its own type with
                // Convert.ChangeType.
                f.SetValue(omodel, f.FieldType == typeof(string) ? ClsPub.isStrNull(o)
                    : f.FieldType == typeof(DateTime) ? ClsPub.isDate(o) : Convert.ChangeType(ClsPub.isLong(o), f.FieldType));
            }
            return true;
        }

        /// <summary>查询的第一行；出错或没有行时为 null（没有行时 sReturn 为空）</summary>
        private static DataRow First(string sql, ref string sReturn)
        {
            DataSet ds = Query(sql, ref sReturn);
            // ShowBill and Fill tell a failed query from a missing row by whether sReturn is
            // empty.
            return ds == null || ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0];
        }

        private static DataSet Query(string sql, ref string sReturn)
        {
            return new ClsCN().RunProcReturn(sql, MainTable, ref sReturn);
        }

        /// <summary>执行一条修改语句；没有改到任何记录时返回 false</summary>
        private static bool Change(string sql, ref string sReturn)
        {
            // row_count() runs in the same batch, so it reports the rows affected by the statement
            // just before it. A result of 0 means no record matched the ID; under MySQL it also
            // covers an update whose values were already the same.
            DataSet ds = Query(sql + "; select row_count()", ref sReturn);
            if (ds == null)
                return false;
            if (ClsPub.isLong(ds.Tables[0].Rows[0][0]) == 0)
            {
                sReturn = "评审记录不存在";
                return false;
            }
            // sReturn is cleared on success so no earlier message is carried along.
            sReturn = "";
            return true;
        }

        private static string Str(string s)
        {
            // Doubles single quotes so text stays inside its SQL literal, e.g. it's becomes it''s.
            return s.Replace("'", "''");
        }

        private static string Now()
        {
            // Local time as "yyyy-MM-dd HH:mm:ss" text, used for every approval, send-back and
            // void date written here.
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
        #endregion
    }
}

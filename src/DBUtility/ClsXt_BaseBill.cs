/*
 * Data access for bills stored in MySQL as a header table plus optional detail tables. Table
 * columns are matched to model fields by name through reflection. Subclasses supply the header
 * model via BaseMain and the detail lists via Details and OtherDetails. ShowBill fills these,
 * AddBill and ModifyBill write them back in one transaction, and DeleteBill removes detail rows
 * before the header. Status methods update only header columns, and navigation picks an HInterID
 * by HBillNo order and then calls ShowBill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using MySqlConnector;
using Pub_Class;
using SQLHelper;

namespace DBUtility
{
    /// <summary>
    /// 单据数据访问的基类：表头表 MainTable（主键 HInterID，自增）与表体表 SubTable（HInterID, HEntryID）。
    /// 模型的公共字段与表中同名的列一一对应；新增、修改在一个事务中写表头与表体。
    /// </summary>
    public abstract class ClsXt_BaseBill
    {
        /// <summary>
        /// Bill type code given by the subclass; this class only stores it.
        /// </summary>
        public string BillType = "";
        protected readonly string MainTable;
        /// <summary>
        /// Null for header-only bills. DeleteBill and AllDetails then skip the main detail table.
        /// </summary>
        protected readonly string SubTable;

        protected ClsXt_BaseBill(string sBillType, string sMainTable, string sSubTable)
        {
            BillType = sBillType;
            MainTable = sMainTable;
            SubTable = sSubTable;
        }

        /// <summary>表头模型（即子类的 omodel）</summary>
        public abstract ClsXt_BaseBillMain BaseMain { get; }

        /// <summary>表体集合（即子类的 DetailColl），无表体时为 null</summary>
        protected virtual IList Details { get { return null; } }

        /// <summary>其他表体（表名与集合，如销售合同的收款计划），与表体一同读写、删除</summary>
        protected virtual KeyValuePair<string, IList>[] OtherDetails { get { return new KeyValuePair<string, IList>[0]; } }

        /// <summary>表体与其他表体</summary>
        private List<KeyValuePair<string, IList>> AllDetails()
        {
            // Order is the main detail table first, then OtherDetails in array order. ShowBill and
            // Save both walk this list. The main detail table is added only when both SubTable and
            // Details are non-null.
            List<KeyValuePair<string, IList>> oAll = new List<KeyValuePair<string, IList>>();
            if (SubTable != null && Details != null)
                oAll.Add(new KeyValuePair<string, IList>(SubTable, Details));
            oAll.AddRange(OtherDetails);
            return oAll;
        }

        #region 读写
        public bool ShowBill(long lInterID, ref string sReturn)
        {
            try
            {
                // One connection serves the header query and every detail query. Reading uses no
                // transaction.
                using (MySqlConnection cn = new ClsCN().OpenConnection())
                {
                    // An unknown id returns false before anything is read, so the model and all
                    // lists keep their previous contents.
                    DataTable dt = Query(cn, null, "select * from " + MainTable + " where HInterID=" + lInterID);
                    if (dt.Rows.Count == 0)
                    {
                        sReturn = "单据不存在";
                        return false;
                    }
                    // Fields with no matching column keep whatever value they already had.
                    ReadRow(dt.Rows[0], BaseMain);
                    foreach (KeyValuePair<string, IList> oDetail in AllDetails())
                    {
                        IList oList = oDetail.Value;
                        // Clearing first ensures no rows of the previously shown bill remain.
                        oList.Clear();
                        // The row type is the list's generic argument. Each detail collection must
                        // therefore be a List<T> whose T has a parameterless constructor.
                        Type tSub = oList.GetType().GetGenericArguments()[0];
                        // Rows load in HEntryID order, the numbering Save assigns.
                        foreach (DataRow r in Query(cn, null, "select * from " + oDetail.Key + " where HInterID=" + lInterID + " order by HEntryID").Rows)
                        {
                            object oSub = Activator.CreateInstance(tSub);
                            ReadRow(r, oSub);
                            oList.Add(oSub);
                        }
                    }
                    sReturn = "";
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a connection or conversion error, gives false with its
                // message. Lists processed before the error keep their new contents.
                sReturn = e.Message;
                return false;
            }
        }

        public bool AddBill(ref string sReturn)
        {
            return Save(false, ref sReturn);
        }

        public bool ModifyBill(long lInterID, ref string sReturn)
        {
            // The id must be set first, because Save's update and its detail delete both key on
            // BaseMain.HInterID.
            BaseMain.HInterID = lInterID;
            return Save(true, ref sReturn);
        }

        private bool Save(bool bModify, ref string sReturn)
        {
            try
            {
                // Header and all detail tables share one transaction. If anything throws, the
                // transaction is disposed without Commit and no change is kept.
                using (MySqlConnection cn = new ClsCN().OpenConnection())
                using (MySqlTransaction tr = cn.BeginTransaction())
                {
                    ClsXt_BaseBillMain oMain = BaseMain;
                    string sNow = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    if (bModify)
                    {
                        // On modify only the updater fields are filled. Write leaves out the
                        // maker, check, close and void columns in sKeepOnModify, so their stored
                        // values stay.
                        oMain.HUpDater = ClsPub.CurUserName;
                        oMain.HUpDateDate = sNow;
                        // The key is excluded from the SET list. If no row matches, Write throws
                        // and the whole save fails.
                        Write(cn, tr, MainTable, oMain, true, "HInterID=" + oMain.HInterID);
                        // All stored detail rows are deleted and the current lists reinserted
                        // below, so lines removed from a list disappear from the table.
                        foreach (KeyValuePair<string, IList> oDetail in AllDetails())
                            Exec(cn, tr, "delete from " + oDetail.Key + " where HInterID=" + oMain.HInterID);
                    }
                    else
                    {
                        oMain.HMaker = ClsPub.CurUserName;
                        oMain.HMakeDate = sNow;
                        // With HInterID 0 the key column is left out so the database generates it.
                        // The id Write returns then becomes the header id used for the detail
                        // rows.
                        oMain.HInterID = Write(cn, tr, MainTable, oMain, oMain.HInterID == 0, null);
                    }
                    foreach (KeyValuePair<string, IList> oDetail in AllDetails())
                    {
                        // Numbering restarts at 1 for each detail table.
                        int i = 0;
                        foreach (object oSub in oDetail.Value)
                        {
                            i++;
                            // Every row is tied to the header id, overwriting any earlier value.
                            SetField(oSub, "HInterID", oMain.HInterID);
                            FieldInfo fEntry = oSub.GetType().GetField("HEntryID");
                            // Rows with a nonzero HEntryID keep it, and zero ones take their
                            // position. For example, entries 5, 0, 0 become 5, 2, 3.
                            if (fEntry != null && ClsPub.isLong(fEntry.GetValue(oSub)) == 0)
                                SetField(oSub, "HEntryID", i);
                            // Detail rows are always inserted, with HInterID included because the
                            // key is not skipped.
                            Write(cn, tr, oDetail.Key, oSub, false, null);
                        }
                    }
                    tr.Commit();
                    sReturn = "";
                    return true;
                }
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        public bool DeleteBill(long lInterID, ref string sReturn)
        {
            // Builds one batch of deletes that Run executes in a single transaction: the main
            // detail table, each OtherDetails table, then the header. An unknown id still returns
            // true, because Run does not check affected rows.
            string sql = SubTable == null ? "" : "delete from " + SubTable + " where HInterID=" + lInterID + ";";
            foreach (KeyValuePair<string, IList> oDetail in OtherDetails)
                sql += "delete from " + oDetail.Key + " where HInterID=" + lInterID + ";";
            return Run(ref sReturn, sql + "delete from " + MainTable + " where HInterID=" + lInterID);
        }
        #endregion

        #region 审核、关闭、作废
        public bool CheckBill(long lInterID, ref string sReturn)
        {
            // Sets HBillStatus to 2 and signs with the current user and time. AbandonCheck puts
            // back 1 and empty strings.
            return SetState(lInterID, "HChecker=@user,HCheckDate=@now,HBillStatus=2", ref sReturn);
        }

        public bool AbandonCheck(long lInterID, ref string sReturn)
        {
            // Clearing writes empty strings, not NULL, into the signature and date columns. The
            // same applies to CancelClose and AbandonCancelltion.
            return SetState(lInterID, "HChecker='',HCheckDate='',HBillStatus=1", ref sReturn);
        }

        public bool CloseBill(long lInterID, ref string sReturn)
        {
            return SetState(lInterID, "HCloseMan=@user,HCloseDate=@now", ref sReturn);
        }

        public bool CancelClose(long lInterID, ref string sReturn)
        {
            return SetState(lInterID, "HCloseMan='',HCloseDate=''", ref sReturn);
        }

        public bool Cancelltion(long lInterID, ref string sReturn)
        {
            return SetState(lInterID, "HDeleteMan=@user,HDeleteDate=@now", ref sReturn);
        }

        public bool AbandonCancelltion(long lInterID, ref string sReturn)
        {
            return SetState(lInterID, "HDeleteMan='',HDeleteDate=''", ref sReturn);
        }

        private bool SetState(long lInterID, string sSet, ref string sReturn)
        {
            try
            {
                using (MySqlConnection cn = new ClsCN().OpenConnection())
                using (MySqlCommand cmd = new MySqlCommand("update " + MainTable + " set " + sSet + " where HInterID=" + lInterID, cn))
                {
                    cmd.Parameters.AddWithValue("@user", ClsPub.CurUserName);
                    cmd.Parameters.AddWithValue("@now", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Zero rows from ExecuteNonQuery is reported as a missing bill.
                    if (cmd.ExecuteNonQuery() == 0)
                    {
                        sReturn = "单据不存在";
                        return false;
                    }
                    sReturn = "";
                    return true;
                }
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }
        #endregion

        #region 翻页与单号
        public bool GetFirstBill(ref string sReturn)
        {
            // No filter plus ascending order gives the bill with the smallest HBillNo, and
            // GetLastBill gives the largest.
            return Move("", "asc", ref sReturn);
        }

        public bool GetLastBill(ref string sReturn)
        {
            return Move("", "desc", ref sReturn);
        }

        public bool GetPrevousBill(ref string sReturn, string sBillNo)
        {
            // Previous means the largest HBillNo below sBillNo. The comparison is on strings, so
            // 'A10' sorts before 'A9'.
            return Move(" where HBillNo<'" + sBillNo.Replace("'", "''") + "'", "desc", ref sReturn);
        }

        public bool GetNextBill(ref string sReturn, string sBillNo)
        {
            return Move(" where HBillNo>'" + sBillNo.Replace("'", "''") + "'", "asc", ref sReturn);
        }

        /// <summary>按单据号取一张单据；没有时返回 false，当前单据不变</summary>
        private bool Move(string sWhere, string sOrder, ref string sReturn)
        {
            // Only the id is fetched, and limit 1 takes the first row in sOrder. ShowBill then
            // loads the full bill on its own connection.
            DataSet ds = new ClsCN().RunProcReturn("select HInterID from " + MainTable + sWhere + " order by HBillNo " + sOrder + " limit 1", MainTable, ref sReturn);
            if (ds == null)
                return false;
            // When no further bill exists, the model stays unchanged and sReturn explains why.
            if (ds.Tables[0].Rows.Count == 0)
            {
                sReturn = "没有单据了";
                return false;
            }
            return ShowBill(ClsPub.isLong(ds.Tables[0].Rows[0][0]), ref sReturn);
        }

        /// <summary>单据号是否已被其他单据使用</summary>
        public bool IsExistBillNo(ref string sReturn, string sBillNo, ClsPub.Enum_BillStatus oStatus, long lInterID)
        {
            // In Edit status the bill's own row is excluded, so keeping an unchanged number is no
            // clash. In every other status all rows count.
            string sql = "select count(*) from " + MainTable + " where HBillNo='" + sBillNo.Replace("'", "''") + "'";
            if (oStatus == ClsPub.Enum_BillStatus.Edit)
                sql += " and HInterID<>" + lInterID;
            DataSet ds = new ClsCN().RunProcReturn(sql, MainTable, ref sReturn);
            // A failed query also yields false, the same as an unused number. The error text is
            // then in sReturn.
            if (ds == null || ClsPub.isLong(ds.Tables[0].Rows[0][0]) == 0)
                return false;
            sReturn = "单据号[" + sBillNo + "]已存在";
            return true;
        }
        #endregion

        #region 字段与列的对应
        /// <summary>
        /// Runs caller-built SQL, possibly several statements as in DeleteBill, inside one
        /// transaction. Errors come back as false with the message.
        /// </summary>
        protected bool Run(ref string sReturn, string sql)
        {
            try
            {
                using (MySqlConnection cn = new ClsCN().OpenConnection())
                using (MySqlTransaction tr = cn.BeginTransaction())
                {
                    Exec(cn, tr, sql);
                    tr.Commit();
                    sReturn = "";
                    return true;
                }
            }
            catch (Exception e)
            {
                sReturn = e.Message;
                return false;
            }
        }

        private static int Exec(MySqlConnection cn, MySqlTransaction tr, string sql)
        {
            using (MySqlCommand cmd = new MySqlCommand(sql, cn, tr))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// tr may be null when reading outside a transaction, as ShowBill does.
        /// </summary>
        private static DataTable Query(MySqlConnection cn, MySqlTransaction tr, string sql)
        {
            using (MySqlCommand cmd = new MySqlCommand(sql, cn, tr))
            using (MySqlDataAdapter da = new MySqlDataAdapter(cmd))
            {
                DataTable dt = new DataTable();
                da.Fill(dt);
                return dt;
            }
        }

        /// <summary>修改单据时保留的列：制单人与审核、关闭、作废的签名</summary>
        private const string sKeepOnModify = ",HMaker,HMakeDate,HChecker,HCheckDate,HCloseMan,HCloseDate,HDeleteMan,HDeleteDate,HBillStatus,";

        /// <summary>把对象中与表列同名的字段写入表；sWhere 为空时插入并返回自增键</summary>
        private static long Write(MySqlConnection cn, MySqlTransaction tr, string sTable, object o, bool bSkipKey, string sWhere)
        {
            // 'where 1=0' returns no rows but the full column list, which decides which fields are
            // written.
            DataTable dtCols = Query(cn, tr, "select * from " + sTable + " where 1=0");
            MySqlCommand cmd = new MySqlCommand("", cn, tr);
            string sCols = "", sVals = "", sSets = "";
            // Only public fields are read, so model properties are never written. DataTable column
            // lookup ignores case.
            foreach (FieldInfo f in o.GetType().GetFields())
            {
                // A field is skipped when the table lacks the column, when it is HInterID and
                // bSkipKey is set, or, on updates, when it is listed in sKeepOnModify.
                if (!dtCols.Columns.Contains(f.Name) || (bSkipKey && f.Name == "HInterID")
                    || (sWhere != null && sKeepOnModify.Contains("," + f.Name + ",")))
                    continue;
                sCols += (sCols == "" ? "" : ",") + f.Name;
                sVals += (sVals == "" ? "" : ",") + "@" + f.Name;
                sSets += (sSets == "" ? "" : ",") + f.Name + "=@" + f.Name;
                // Every value goes through a parameter named after its field, and null is sent as
                // DBNull.
                cmd.Parameters.AddWithValue("@" + f.Name, f.GetValue(o) ?? DBNull.Value);
            }
            // Example: an insert with fields HInterID and HBillNo and bSkipKey set gives 'insert
            // into T (HBillNo) values (@HBillNo)'.
            cmd.CommandText = sWhere == null
                ? "insert into " + sTable + " (" + sCols + ") values (" + sVals + ")"
                : "update " + sTable + " set " + sSets + " where " + sWhere;
            using (cmd)
            {
                // No affected row throws, which makes Save roll back and report a missing bill.
                if (cmd.ExecuteNonQuery() == 0)
                    throw new Exception("单据不存在");
                // Save uses the returned id only after a header insert. Updates and detail inserts
                // ignore it.
                return cmd.LastInsertedId;
            }
        }

        /// <summary>把行中与字段同名的列读入对象</summary>
        private static void ReadRow(DataRow r, object o)
        {
            // Columns without a matching field are skipped inside SetField.
            foreach (DataColumn c in r.Table.Columns)
                SetField(o, c.ColumnName, r[c]);
        }

        private static void SetField(object o, string sName, object oValue)
        {
            // IgnoreCase lets a column hinterid fill field HInterID. Names with no public instance
            // field are skipped silently.
            FieldInfo f = o.GetType().GetField(sName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (f == null)
                return;
            Type t = f.FieldType;
            // NULL becomes an empty string for strings, the type's default such as 0 or false for
            // value types, and null otherwise.
            if (oValue == null || oValue == DBNull.Value)
                f.SetValue(o, t == typeof(string) ? "" : (t.IsValueType ? Activator.CreateInstance(t) : null));
            else if (t == typeof(string) && oValue is DateTime)
                f.SetValue(o, ((DateTime)oValue).ToString("yyyy-MM-dd HH:mm:ss"));
            else
                f.SetValue(o, Convert.ChangeType(oValue, t));
        }
        #endregion
    }
}

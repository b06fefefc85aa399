/*
 * Tests the customer status change, customer credit rating change and monthly per-capita output
 * bills, each with its list form. Bill forms are opened through Fixture.Open with their timer
 * name, filled through reflection and saved. List forms are filtered to one bill number, open that
 * bill, run menu actions and print. Stored rows are checked by SQL on the list views and Main
 * tables, and previews are read from the text Fixture.Preview returns. The per-capita tests read
 * h_p_Xs_GetMonthAvgValue before and after storing orders, so only the difference is asserted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DAL;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class CusChangeTests
    {
        /// <summary>
        /// CurUserName is set so the maker, checker, closer and voider columns are expected to read
        /// admin.
        /// </summary>
        public CusChangeTests() { SelM.Program.Init(); ClsPub.CurUserName = "admin"; }

        /// <summary>列表按单据号过滤显示（过滤框生成的语句）</summary>
        private static DataGridView ShowList(Form f, string sView, string sBillNo)
        {
            DBUtility.frmBillQueryCondition_New frm = Reflect.Get<DBUtility.frmBillQueryCondition_New>(f, "frmCondition");
            // SqlStr is set on the list's condition form, then Display runs it. The 单据号 filter
            // leaves only this bill's rows, one per detail line.
            frm.SqlStr = "select * from " + sView + " where 1=1 and 单据号='" + sBillNo + "'";
            Reflect.Call(f, "Display");
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            // Menu actions and opening a bill work on the current row, so the first row's 单据号 cell
            // is made current. With no rows, the current cell is left as it was.
            if (grd.RowCount > 0) grd.CurrentCell = grd.Rows[0].Cells[DBUtility.Xt_BaseBillFun.Fun_GetCol("单据号", grd)];
            return grd;
        }

        /// <summary>从列表打开单据（模态），等单据显示出单据号后关闭，返回单据窗体</summary>
        private static T OpenFromList<T>(Form fList) where T : Form
        {
            T fBill = null;
            Dialogs.Answer(() => Reflect.Click(fList, "dj_Click"), d =>
            {
                // Other dialogs get false. For the bill form, the handler keeps the form and
                // returns true while txtHBillNo is still empty. The callers read its controls
                // after Answer returns.
                if (!(d is T)) return false;
                fBill = (T)d;
                return Reflect.Get<TextBox>(d, "txtHBillNo").Text == "";
            });
            return fBill;
        }

        /// <summary>
        /// Stores a credit-rating bill for customer 2 straight through the DAL, old rating 50000
        /// and new 80000. The list test later expects customer 2's HCreditLimit to be unaffected.
        /// </summary>
        private static ClsXs_CusRatingChangeBill NewRating()
        {
            string sErr = "";
            ClsXs_CusRatingChangeBill oBill = new ClsXs_CusRatingChangeBill();
            oBill.omodel.HBillNo = Fixture.NewNo("TXY");
            oBill.omodel.HCusID = 2;
            oBill.omodel.HDeptID = 1;
            oBill.omodel.HEmpID = 1;
            oBill.omodel.HOldRating = 50000;
            oBill.omodel.HNewRating = 80000;
            Assert.True(oBill.AddBill(ref sErr), sErr);
            return oBill;
        }

        [Fact]
        public void CusStatusChangeBill_SavesTwoLines_BrowsesChecksAndPreviews()
        {
            PlanM.Xs_CusStatusChangeBill f = Fixture.Open(new PlanM.Xs_CusStatusChangeBill(), "timer1");
            // Sub_AddBill puts the form into new-bill state and draws a number. Its KHZT prefix
            // matches what CreateBillCode gives for type 1409.
            Reflect.Call(f, "Sub_AddBill");
            string sNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            Assert.StartsWith("KHZT", sNo);
            Fixture.SetRef(f, "txtHCusID", "北京安泰工程", 3);
            Fixture.SetRef(f, "txtHEmpID", "王五", 3);
            Fixture.SetRef(f, "txtHDeptID", "销售二部", 2);
            Reflect.Get<ComboBox>(f, "cmbHOldStatus").Text = "暂停";
            Reflect.Get<ComboBox>(f, "cmbHNewStatus").Text = "正常";
            Reflect.Get<TextBox>(f, "txtHReason").Text = "欠款已还清";
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            grd.Rows[0].Cells[PlanM.Xs_CusStatusChangeBill.HRemarkCol].Value = "回款凭证";
            grd.Rows[1].Cells[PlanM.Xs_CusStatusChangeBill.HRemarkCol].Value = "2";
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "bc_Click")), t => t.Contains("单据存盘完毕"));

            DataTable dt = Fixture.Query("select * from h_v_Xs_CusStatusChangeBillList where 单据号='" + sNo + "' order by hsubid");
            // Ordering by hsubid returns the lines in entry order. Header columns such as 客户 and
            // 新状态 repeat on every row.
            Assert.Equal(new[] { "回款凭证", "2" }, dt.Rows.Cast<DataRow>().Select(r => r["表体备注"].ToString()));
            Assert.Equal("北京安泰工程", dt.Rows[0]["客户"]);
            Assert.Equal("正常", dt.Rows[0]["新状态"]);
            //存盘后按单据重显
            Assert.Equal("王五", Reflect.Get<TextBox>(f, "txtHEmpID").Text);
            Assert.Equal("暂停", Reflect.Get<ComboBox>(f, "cmbHOldStatus").Text);
            Assert.Equal("2", grd.Rows[1].Cells[PlanM.Xs_CusStatusChangeBill.HRemarkCol].Value);

            Reflect.Click(f, "sh_Click");
            // sh_Click both fills the txtHChecker label and writes HChecker.
            Assert.Equal("admin", Reflect.Get<Label>(f, "txtHChecker").Text);
            Assert.Equal("admin", Fixture.Query("select HChecker from Xs_CusStatusChangeBillMain where HBillNo='" + sNo + "'").Rows[0][0]);
            //预览：表头值印在每个表体行上
            string sPreview = Fixture.Preview(f, "Report/1409/客户状态变更单.grf");
            Assert.StartsWith(sNo + "\t", sPreview.Split('\n')[4]);
            Assert.Contains("\t北京安泰工程\t销售二部\t王五\t暂停\t正常\t欠款已还清\t\tadmin\t2\t2\t", sPreview);
            f.Close();
        }

        [Fact]
        public void CusStatusChangeBill_RefusesDuplicateBillNo()
        {
            string sErr = "";
            ClsXs_CusStatusChangeBill oOld = new ClsXs_CusStatusChangeBill();
            oOld.omodel.HBillNo = Fixture.NewNo("TZT");
            Assert.True(oOld.AddBill(ref sErr), sErr);
            PlanM.Xs_CusStatusChangeBill f = Fixture.Open(new PlanM.Xs_CusStatusChangeBill(), "timer1");
            Reflect.Call(f, "Sub_AddBill");
            // Typing an existing number over the drawn one is enough for bc_Click to refuse. The
            // count then shows nothing extra was stored.
            Reflect.Get<TextBox>(f, "txtHBillNo").Text = oOld.omodel.HBillNo;
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "bc_Click")), t => t.Contains("单据号重复"));
            Assert.Equal(1L, ClsPub.isLong(Fixture.Query("select count(*) from Xs_CusStatusChangeBillMain where HBillNo='" + oOld.omodel.HBillNo + "'").Rows[0][0]));
            f.Close();
        }

        [Fact]
        public void CusStatusChangeBillList_ShowsRows_OpensTheBill_AndPrints()
        {
            string sErr = "";
            ClsXs_CusStatusChangeBill oBill = new ClsXs_CusStatusChangeBill();
            oBill.omodel.HBillNo = Fixture.NewNo("TZT");
            oBill.omodel.HCusID = 1;
            oBill.omodel.HNewStatus = "预警";
            // With two detail lines, the list shows two rows for the one bill.
            oBill.DetailColl.Add(new Model.ClsXs_CusStatusChangeBillSub { HRemark = "甲" });
            oBill.DetailColl.Add(new Model.ClsXs_CusStatusChangeBillSub { HRemark = "乙" });
            Assert.True(oBill.AddBill(ref sErr), sErr);

            PlanM.Xs_CusStatusChangeBillList f = Fixture.Open(new PlanM.Xs_CusStatusChangeBillList(), "timer2");
            DataGridView grd = ShowList(f, "h_v_Xs_CusStatusChangeBillList", oBill.omodel.HBillNo);
            Assert.Equal(2, grd.RowCount);
            PlanM.Xs_CusStatusChangeBill fBill = OpenFromList<PlanM.Xs_CusStatusChangeBill>(f);
            Assert.Equal("上海宏达机电", Reflect.Get<TextBox>(fBill, "txtHCusID").Text);

            // The list prints the current row's bill with the same 1409 template as the bill form.
            string sPreview = Fixture.Preview(f, "Report/1409/客户状态变更单.grf");
            Assert.Contains(oBill.omodel.HBillNo + "\t", sPreview);
            Assert.Contains("乙", sPreview);
            f.Close();
        }

        [Fact]
        public void CusRatingChangeBill_RefusesMissingCustomer_SavesAndPrints()
        {
            Xs_CusRatingChangeBill f = Fixture.Open(new Xs_CusRatingChangeBill(), "timer1");
            Reflect.Call(f, "Sub_AddBill");
            string sNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            Assert.StartsWith("KHXY", sNo);
            Fixture.SetRef(f, "txtHDeptID", "销售一部", 1);
            Fixture.SetRef(f, "txtHEmpID", "张三", 1);
            Reflect.Get<TextBox>(f, "txtHOldRating").Text = "100000";
            Reflect.Get<TextBox>(f, "txtHNewRating").Text = "150000";
            // Dept, employee and ratings are set but no customer yet. The first save must be
            // refused, and the second, after SetRef on txtHCusID, must succeed.
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "bc_Click")), t => t.Contains("客户没有选择"));
            Fixture.SetRef(f, "txtHCusID", "上海宏达机电", 1);
            Reflect.Get<TextBox>(f, "txtHReason").Text = "订单增加";
            Reflect.Get<ComboBox>(f, "cmbHFinanceCheckStatus").Text = "通过";
            Reflect.Get<DateTimePicker>(f, "dtpHDate").Value = new DateTime(2026, 3, 15);
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "bc_Click")), t => t.Contains("单据存盘完毕"));
            //会计年、期间取单据日期的
            Assert.Equal("2026|3", Fixture.Query("select concat(HYear,'|',HPeriod) from Xs_CusRatingChangeBillMain where HBillNo='" + sNo + "'").Rows[0][0]);

            DataRow r = Fixture.Query("select * from h_v_Xs_CusRatingChangeBillList where 单据号='" + sNo + "'").Rows[0];
            Assert.Equal(150000.0, ClsPub.isDoule(r["新额度"]));
            Assert.Equal("上海宏达机电", r["客户"]);
            Assert.Equal("通过", r["财务审批状态"]);

            //单据没有表体行：报表无明细记录，表头参数在记录提交前才赋值，故只出空表
            Assert.Contains("Report/1413/客户信用额度申请单.grf", Fixture.Preview(f, "Report/1413/客户信用额度申请单.grf"));
            f.Close();
        }

        [Fact]
        public void CusRatingChangeBillList_OpensBillAsBrowse_ClosesAndVoidsItsOwnBill()
        {
            string sErr = "";
            ClsXs_CusRatingChangeBill oBill = NewRating();
            long lID = oBill.omodel.HInterID;
            Assert.True(oBill.CheckBill(lID, ref sErr), sErr);

            Xs_CusRatingChangeBillList f = Fixture.Open(new Xs_CusRatingChangeBillList(), "timer2");
            DataGridView grd = ShowList(f, "h_v_Xs_CusRatingChangeBillList", oBill.omodel.HBillNo);
            Assert.Equal(1, grd.RowCount);
            //列表以 BillShow 打开，单据按浏览显示
            Xs_CusRatingChangeBill fBill = OpenFromList<Xs_CusRatingChangeBill>(f);
            Assert.Equal("广州恒通贸易", Reflect.Get<TextBox>(fBill, "txtHCusID").Text);
            Assert.Equal("80000", Reflect.Get<TextBox>(fBill, "txtHNewRating").Text);

            // Close and void act on the row ShowList made current, even after the bill form has
            // come and gone.
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "关闭ToolStripMenuItem_Click")), t => t.Contains("关闭成功"));
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "作废ToolStripMenuItem_Click")), t => t.Contains("作废成功"));
            DataRow r = Fixture.Query("select HCloseMan, HDeleteMan from Xs_CusRatingChangeBillMain where HInterID=" + lID).Rows[0];
            Assert.Equal("admin", r["HCloseMan"]);
            Assert.Equal("admin", r["HDeleteMan"]);
            //信用额度不因申请单而改
            Assert.Equal(50000.0, ClsPub.isDoule(Fixture.Query("select HCreditLimit from Gy_Customer where HItemID=2").Rows[0][0]));

            // The list prints with the 1112 template, while the bill form uses 1413.
            string sPreview = Fixture.Preview(f, "Report/1112/客户信用额度申请单.grf");
            Assert.Contains(oBill.omodel.HBillNo + "\t", sPreview);
            f.Close();
        }
        /// <summary>经 DAL 存一张销售订单：部门 lDept、日期 dDate、汇率 dRate，一行金额 dMoney</summary>
        private static ClsXs_SeOrderBill NewOrder(long lDept, DateTime dDate, double dRate, double dMoney)
        {
            // Each order has customer 1, the given department and rate, and one line of quantity 1
            // with HPrice and HMoney both dMoney. HlineTotal is not set.
            string sErr = "";
            ClsXs_SeOrderBill oBill = new ClsXs_SeOrderBill();
            oBill.omodel.HBillNo = Fixture.NewNo("TDD");
            oBill.omodel.HDate = dDate;
            oBill.omodel.HCusID = 1;
            oBill.omodel.HDeptID = lDept;
            oBill.omodel.HExRate = dRate;
            oBill.DetailColl.Add(new Model.ClsXs_SeOrderBillSub { HMaterID = 1, HUnitID = 1, HQty = 1, HPrice = dMoney, HMoney = dMoney });
            Assert.True(oBill.AddBill(ref sErr), sErr);
            return oBill;
        }

        /// <summary>人均产值过程：各产值项目（按 产品）的一行</summary>
        private static Dictionary<string, DataRow> MonthAvg(int iYear, int iPeriod)
        {
            // ToDictionary keys on 产品 and throws ArgumentException if a name repeats, so each
            // output item must appear once.
            return Fixture.Query("exec h_p_Xs_GetMonthAvgValue " + iYear + "," + iPeriod).Rows.Cast<DataRow>().ToDictionary(r => r["产品"].ToString());
        }

        [Fact]
        public void MonthAvgValue_SumsTheMonthsOrdersByWorkshop_AndCountsItsStaff()
        {
            string sErr = "";
            // The procedure is read before any insert, so the asserts compare only the added
            // amounts, whatever other July 2029 orders exist.
            double dJJG = ClsPub.isDoule(MonthAvg(2029, 7)["机加工"]["产值"]);
            double dZP = ClsPub.isDoule(MonthAvg(2029, 7)["装配"]["产值"]);
            NewOrder(41, new DateTime(2029, 7, 3), 7, 100);          //机加工：100 × 汇率 7
            NewOrder(42, new DateTime(2029, 7, 31), 0, 50);          //装配：汇率 0 按 1
            ClsXs_SeOrderBill oVoid = NewOrder(41, new DateTime(2029, 7, 10), 1, 1000);
            Assert.True(oVoid.Cancelltion(oVoid.omodel.HInterID, ref sErr), sErr);   //作废不计
            NewOrder(41, new DateTime(2029, 8, 1), 1, 1000);         //下月不计
            Dictionary<string, DataRow> dRows = MonthAvg(2029, 7);
            // The counted orders give baseline + 100 × 7 for 机加工 and baseline + 50 for 装配. The
            // third argument rounds both sides to 2 decimals before comparing.
            Assert.Equal(dJJG + 700, ClsPub.isDoule(dRows["机加工"]["产值"]), 2);
            Assert.Equal(dZP + 50, ClsPub.isDoule(dRows["装配"]["产值"]), 2);
            Assert.Equal(3.0, ClsPub.isDoule(dRows["机加工"]["机加工"]));
            Assert.Equal(0.0, ClsPub.isDoule(dRows["机加工"]["装配"]));
            Assert.Equal(1.0, ClsPub.isDoule(dRows["制造三部"]["制造三部"]));
        }

        [Fact]
        public void MonthAvgValueBill_FillsLinesFromOrders_RecomputesSavesAndPrints()
        {
            // Year and period come from today because jz_Click loads the chosen month and the new
            // order is dated today.
            int iYear = DateTime.Today.Year, iPeriod = DateTime.Today.Month;
            double dBase = ClsPub.isDoule(MonthAvg(iYear, iPeriod)["机加工"]["产值"]);
            NewOrder(41, DateTime.Today, 1, 900);
            Xs_MonthAvgValueBill f = Fixture.Open(new Xs_MonthAvgValueBill(), "timer1");
            Reflect.Call(f, "Sub_AddBill");
            string sNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            Reflect.Get<ComboBox>(f, "cmbYear").Text = iYear.ToString();
            Reflect.Get<ComboBox>(f, "cmbPeriod").Text = iPeriod.ToString();
            Reflect.Get<TextBox>(f, "txtHQty").Text = "2";            //管理人数
            // jz_Click fills one line per output item with the procedure's figures for the chosen
            // year and period.
            Reflect.Click(f, "jz_Click");
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            Assert.Equal("机加工", grd.Rows[0].Cells[Xs_MonthAvgValueBill.HValueNameCol].Value);
            double dValue = dBase + 900;
            Assert.Equal(dValue, ClsPub.isDoule(grd.Rows[0].Cells[Xs_MonthAvgValueBill.HSumValueCol].Value), 2);
            Assert.Equal(3.0, ClsPub.isDoule(grd.Rows[0].Cells[Xs_MonthAvgValueBill.HlineTotalCol].Value));
            // Row 0 has 3 people, so its average is (baseline + 900) / 3 rounded to 4 places; with
            // a zero baseline that is 300.
            Assert.Equal(Math.Round(dValue / 3, 4), ClsPub.isDoule(grd.Rows[0].Cells[Xs_MonthAvgValueBill.HAvgValueCol].Value), 4);
            //加载后即按全部行的小计人数分摊管理人数：3/8 × 2，与重算相同
            Assert.Equal(0.75, ClsPub.isDoule(grd.Rows[0].Cells[Xs_MonthAvgValueBill.HQty_GLFTCol].Value));
            Assert.Equal(3.75, ClsPub.isDoule(grd.Rows[0].Cells[Xs_MonthAvgValueBill.HSumTotalCol].Value));
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "cs_Click")), t => t.Contains("重算完成"));
            Assert.Equal(0.75, ClsPub.isDoule(grd.Rows[0].Cells[Xs_MonthAvgValueBill.HQty_GLFTCol].Value));

            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "bc_Click")), t => t.Contains("单据存盘完毕"));
            DataTable dt = Fixture.Query("select * from h_v_Xs_MonthAvgValueBillList where 单据号='" + sNo + "' order by hsubid");
            // The saved lines come back in hsubid order as the four output items. The view's 合计人数
            // and 会计月 carry the form's figures.
            Assert.Equal(new[] { "机加工", "装配", "制造一部", "制造三部" }, dt.Rows.Cast<DataRow>().Select(r => r["产值项目"].ToString()));
            Assert.Equal(3.75, ClsPub.isDoule(dt.Rows[0]["合计人数"]));
            Assert.Equal(iPeriod, ClsPub.isInt(dt.Rows[0]["会计月"]));

            string sPreview = Fixture.Preview(f, "Report/1414/月度人均产值表.grf");
            // This template has 单据号 as a header field, so it appears as a name=value line.
            Assert.Contains("单据号=" + sNo, sPreview);
            Assert.Contains("制造三部", sPreview);

            //一行人数为零：不按 0/0 算月人均产值2，单据照常保存
            Reflect.Click(f, "xg_Click");
            // Zeroing all four workshop counts on row 3 leaves that line with no people before
            // cs_Click runs.
            foreach (int iCol in new[] { Xs_MonthAvgValueBill.HQty_JJGCol, Xs_MonthAvgValueBill.HQty_ZPCol, Xs_MonthAvgValueBill.HQty_ZZYBCol, Xs_MonthAvgValueBill.HQty_ZZSBCol })
                grd.Rows[3].Cells[iCol].Value = "0";
            Dialogs.Answer(() => Reflect.Click(f, "cs_Click"));
            // The check fails only when the cell holds a double NaN; a string, null or other value
            // passes.
            Assert.False(grd.Rows[3].Cells[Xs_MonthAvgValueBill.HAvgValue2Col].Value is double d && double.IsNaN(d));
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "bc_Click")), t => t.Contains("单据存盘完毕"));
            f.Close();
        }

        [Fact]
        public void MonthAvgValueBillList_OpensTheBill_ChecksAndClosesItsOwnBill()
        {
            string sErr = "";
            ClsXs_MonthAvgValueBill oBill = new ClsXs_MonthAvgValueBill();
            // Stores a bill for period 11: item 1 with 600 and HQty_JJG 3, item 2 with 400 and
            // HQty_ZP 2.
            oBill.omodel.HBillNo = Fixture.NewNo("TRJ");
            oBill.omodel.HYear = 2026;
            oBill.omodel.HPeriod = 11;
            oBill.DetailColl.Add(new Model.ClsXs_MonthAvgValueBillSub { HValueID = 1, HSumValue = 600, HQty_JJG = 3, HlineTotal = 3 });
            oBill.DetailColl.Add(new Model.ClsXs_MonthAvgValueBillSub { HValueID = 2, HSumValue = 400, HQty_ZP = 2, HlineTotal = 2 });
            Assert.True(oBill.AddBill(ref sErr), sErr);

            Xs_MonthAvgValueBillList f = Fixture.Open(new Xs_MonthAvgValueBillList(), "timer2");
            // This list is filtered through sDlgWhere and Display rather than ShowList's SqlStr,
            // so the current cell is set here by hand.
            f.sDlgWhere = " and 单据号='" + oBill.omodel.HBillNo + "'";
            Reflect.Call(f, "Display");
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            Assert.Equal(2, grd.RowCount);
            grd.CurrentCell = grd.Rows[0].Cells[DBUtility.Xt_BaseBillFun.Fun_GetCol("单据号", grd)];
            Xs_MonthAvgValueBill fBill = OpenFromList<Xs_MonthAvgValueBill>(f);
            Assert.Equal("装配", Reflect.Get<DataGridView>(fBill, "grdMain").Rows[1].Cells[Xs_MonthAvgValueBill.HValueNameCol].Value);
            Assert.Equal("11", Reflect.Get<ComboBox>(fBill, "cmbPeriod").Text);

            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "审核ToolStripMenuItem_Click")), t => t.Contains("审核成功"));
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "关闭ToolStripMenuItem_Click")), t => t.Contains("关闭成功"));
            Assert.Equal("admin", Fixture.Query("select HCloseMan from Xs_MonthAvgValueBillMain where HInterID=" + oBill.omodel.HInterID).Rows[0][0]);

            string sPreview = Fixture.Preview(f, "Report/1414/月度人均产值表.grf");
            // A record row starts with the bill number followed by the item name, e.g.
            // "<number>\t机加工".
            Assert.Contains(oBill.omodel.HBillNo + "\t机加工", sPreview);
            f.Close();
        }
    }
}

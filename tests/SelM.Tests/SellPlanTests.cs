/*
 * Tests for the sales plan bill and the sales plan execution bill. Plans are seeded through the
 * ClsXs_SellPlanBill and ClsXs_SellPlanExecuteBill DAL classes. Forms are driven by reaching their
 * private handlers and controls through Reflect, and dialog texts are collected with
 * Dialogs.Answer. Results are then checked against database views and tables through
 * Fixture.Query. Rows in the source view h_v_Xs_SellPlanBillList_Source depend on whether a plan
 * is checked or closed and on its non-voided executions, so the tests build that state in a set
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DAL;
using Model;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class SellPlanTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Init and the current user run before every
        /// test; later asserts expect "admin" as checker and as close man.
        /// </summary>
        public SellPlanTests() { SelM.Program.Init(); ClsPub.CurUserName = "admin"; }

        /// <summary>经 DAL 存一张两行的销售计划（数量 10 与 5），bCheck 时并审核</summary>
        private static ClsXs_SellPlanBill NewPlan(bool bCheck)
        {
            string sErr = "";
            ClsXs_SellPlanBill oBill = new ClsXs_SellPlanBill();
            oBill.omodel.HBillNo = Fixture.NewNo("TJH");
            oBill.omodel.HDeptID = 1;
            oBill.omodel.HEmpID = 1;
            oBill.omodel.HCurID = 1;
            oBill.omodel.HExRate = 1;
            oBill.DetailColl.Add(new ClsXs_SellPlanBillSub { HMaterID = 1, HUnitID = 1, HQty = 10, HPrice = 2, HMoney = 20 });
            oBill.DetailColl.Add(new ClsXs_SellPlanBillSub { HMaterID = 2, HUnitID = 1, HQty = 5, HPrice = 3, HMoney = 15 });
            Assert.True(oBill.AddBill(ref sErr), sErr);
            if (bCheck) Assert.True(oBill.CheckBill(oBill.omodel.HInterID, ref sErr), sErr);
            return oBill;
        }

        /// <summary>
        /// Ordering by hsubid makes row 0 the first plan line (material 1, qty 10) and row 1 the
        /// second (material 2, qty 5).
        /// </summary>
        private static DataTable Source(long lPlanID)
        {
            return Fixture.Query("select * from h_v_Xs_SellPlanBillList_Source where hmainid=" + lPlanID + " order by hsubid");
        }

        private static void SetCell(DataGridView grd, int iRow, int iCol, object oValue)
        {
            grd.Rows[iRow].Cells[iCol].Value = oValue;
        }

        [Fact]
        public void SellPlanBill_SavesTwoLines_ChecksClosesAndPrints()
        {
            Xs_SellPlanBill f = Fixture.Open(new Xs_SellPlanBill());
            Reflect.Call(f, "Sub_AddBill");
            string sNo = Reflect.Get<TextBox>(f, "txtHBillNo").Text;
            // The form generates the bill number, while NewNo-seeded bills use their own prefixes.
            Assert.StartsWith("XSJH", sNo);
            TextBox txtDept = Reflect.Get<TextBox>(f, "txtHDeptID");
            // The department ID is taken from Tag; Text is only the shown name. The
            // missing-department test sets Tag alone.
            txtDept.Tag = "1";
            txtDept.Text = "销售一部";
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            for (int i = 0; i < 2; i++)
            {
                SetCell(grd, i, Xs_SellPlanBill.HMaterIDCol, (i + 1).ToString());
                SetCell(grd, i, Xs_SellPlanBill.HUnitIDCol, "1");
                SetCell(grd, i, Xs_SellPlanBill.HQtyCol, i == 0 ? "10" : "5");
                SetCell(grd, i, Xs_SellPlanBill.HPriceCol, i == 0 ? "2.5" : "3");
                // Called per row so the amount is filled before saving: row 0 gives 10 × 2.5 = 25
                // and row 1 gives 5 × 3 = 15, the values asserted against the list view below.
                Reflect.Call(f, "RowCount", i, 0);     //金额 = 数量 × 单价
            }
            // The click is run inside Dialogs.Answer so message boxes shown while saving are
            // captured as texts instead of blocking the test.
            List<string> texts = Dialogs.Answer(() => Reflect.Click(f, "bc_Click"));
            Assert.Contains(texts, t => t.Contains("单据存盘完毕"));
            DataTable dt = Fixture.Query("select * from h_v_Xs_SellPlanBillList where 单据号='" + sNo + "' order by hsubid");
            Assert.Equal(new[] { 25.0, 15.0 }, dt.Rows.Cast<DataRow>().Select(r => ClsPub.isDoule(r["金额"])));
            // Only the material ID was typed, so a name in row 1 shows the grid was redisplayed
            // from the saved bill.
            Assert.Equal("闸阀", grd.Rows[1].Cells[Xs_SellPlanBill.HMaterNameCol].Value);   //存盘后按单据重显

            // Check comes before close; each step fills its own label with the current user, and
            // the close man is also confirmed in Xs_SellPlanBillMain.
            Reflect.Click(f, "sh_Click");
            Assert.Equal("admin", Reflect.Get<Label>(f, "txtHChecker").Text);
            Reflect.Click(f, "gb_Click");
            Assert.Equal("admin", Reflect.Get<Label>(f, "txtHCloseMan").Text);
            Assert.Equal("admin", ClsPub.isStrNull(Fixture.Query("select HCloseMan from Xs_SellPlanBillMain where HBillNo='" + sNo + "'").Rows[0][0]));

            // The preview text must contain both the header bill number and a line's material
            // name.
            string sPreview = Fixture.Preview(f, "Report/1415/销售计划.grf");
            Assert.Contains("单据号=" + sNo, sPreview);
            Assert.Contains("闸阀", sPreview);
            f.Close();
        }

        [Fact]
        public void SellPlanBill_RefusesMissingDepartment_AndDuplicateBillNo()
        {
            // An existing bill number is needed for the duplicate check; the plan stays unchecked.
            string sOld = NewPlan(false).omodel.HBillNo;
            Xs_SellPlanBill f = Fixture.Open(new Xs_SellPlanBill());
            Reflect.Call(f, "Sub_AddBill");
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            SetCell(grd, 0, Xs_SellPlanBill.HMaterIDCol, "1");
            SetCell(grd, 0, Xs_SellPlanBill.HQtyCol, "1");
            // The first save has a material and qty but no department Tag, so it must be refused
            // before the bill number is checked.
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "bc_Click")), t => t.Contains("部门没有选择"));
            Reflect.Get<TextBox>(f, "txtHDeptID").Tag = "1";
            Reflect.Get<TextBox>(f, "txtHBillNo").Text = sOld;
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "bc_Click")), t => t.Contains("单据号重复"));
            // A count of 1 shows the refused save added no second main row with that number.
            Assert.Equal(1L, ClsPub.isLong(Fixture.Query("select count(*) from Xs_SellPlanBillMain where HBillNo='" + sOld + "'").Rows[0][0]));
            f.Close();
        }

        [Fact]
        public void SellPlanBillList_ShowsRows_AndChecksTheBill()
        {
            ClsXs_SellPlanBill oPlan = NewPlan(false);
            Xs_SellPlanBillList f = Fixture.Open(new Xs_SellPlanBillList(), "timer2");
            // sDlgWhere is appended to the list query, so it starts with " and" and limits the
            // rows to this one bill.
            f.sDlgWhere = " and 单据号='" + oPlan.omodel.HBillNo + "'";
            Reflect.Call(f, "Display");
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            Assert.Equal(2, grd.RowCount);
            // The current cell selects the bill that the check button acts on.
            grd.CurrentCell = grd.Rows[0].Cells[Fixture.Col(grd, "单据号")];
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "sh_Click")), t => t.Contains("审核成功"));
            Assert.Equal("admin", ClsPub.isStrNull(Fixture.Query("select HChecker from Xs_SellPlanBillMain where HInterID=" + oPlan.omodel.HInterID).Rows[0][0]));
            f.Close();
        }

        [Fact]
        public void SellPlanExecuteBill_PullsPlanLines_AndCountsExecutedQty()
        {
            // The plan is checked first, because unchecked plans do not appear in the source view.
            ClsXs_SellPlanBill oPlan = NewPlan(true);
            long lPlan = oPlan.omodel.HInterID;
            Xs_SellPlanExecuteBill f = Fixture.Open(new Xs_SellPlanExecuteBill());
            Reflect.Call(f, "Sub_AddBill");
            Reflect.Get<ComboBox>(f, "cmbSourceBillType").Text = "销售计划";
            Dialogs.Answer(() => Reflect.Call(f, "cmdSourceBillNo_Click", null, EventArgs.Empty), d =>
            {
                DataGridView g = d.Controls.OfType<DataGridView>().First();
                foreach (DataGridViewRow r in g.Rows)
                    r.Selected = ClsPub.isLong(((DataRowView)r.DataBoundItem)["hmainid"]) == lPlan;
                return false;
            });
            // The department text comes from the pulled plan, whose HDeptID is 1.
            Assert.Equal("销售一部", Reflect.Get<TextBox>(f, "txtHDeptID").Text);
            DataGridView grd = Reflect.Get<DataGridView>(f, "grdMain");
            // Row 0 carries the first plan line's qty of 10 as the planned qty.
            Assert.Equal(10.0, ClsPub.isDoule(grd.Rows[0].Cells[Xs_SellPlanExecuteBill.HPlanQtyCol].Value));
            Assert.Equal("球阀", grd.Rows[0].Cells[Xs_SellPlanExecuteBill.HMaterNameCol].Value);
            // Executing 4 of the planned 10; RowCount then prices it with the plan line's price of
            // 2, giving the amount of 8 asserted below.
            SetCell(grd, 0, Xs_SellPlanExecuteBill.HQtyCol, "4");
            Reflect.Call(f, "RowCount", 0, 0);
            Assert.Contains(Dialogs.Answer(() => Reflect.Click(f, "bc_Click")), t => t.Contains("单据存盘完毕"));
            f.Close();

            DataTable dt = Source(lPlan);
            // Only the first plan line was executed, so its related qty is 4 and the second line's
            // is 0.
            Assert.Equal(4.0, ClsPub.isDoule(dt.Rows[0]["关联数量"]));
            Assert.Equal(0.0, ClsPub.isDoule(dt.Rows[1]["关联数量"]));
            DataTable dtExec = Fixture.Query("select * from h_v_Xs_SellPlanExecuteBillList where HSourceInterID=" + lPlan + " order by hsubid");
            Assert.Equal(8.0, ClsPub.isDoule(dtExec.Rows[0]["金额"]));
        }

        [Fact]
        public void PlanSource_OffersCheckedOpenPlans_NotVoidedExecutions()
        {
            string sErr = "";
            ClsXs_SellPlanBill oPlan = NewPlan(false);
            long lPlan = oPlan.omodel.HInterID;
            // Unchecked plans yield no source rows; after checking, both lines appear.
            Assert.Equal(0, Source(lPlan).Rows.Count);              //未审核不可选
            Assert.True(oPlan.CheckBill(lPlan, ref sErr), sErr);
            Assert.Equal(2, Source(lPlan).Rows.Count);

            ClsXs_SellPlanExecuteBill oExec = new ClsXs_SellPlanExecuteBill();
            oExec.omodel.HBillNo = Fixture.NewNo("TZX");
            // This links the execution to the plan's first line by source ID, entry 1 and bill
            // type "1415", the same way a pulled line would.
            oExec.DetailColl.Add(new ClsXs_SellPlanExecuteBillSub { HMaterID = 1, HUnitID = 1, HQty = 4, HSourceInterID = lPlan, HSourceEntryID = 1, HSourceBillType = "1415" });
            Assert.True(oExec.AddBill(ref sErr), sErr);
            Assert.Equal(4.0, ClsPub.isDoule(Source(lPlan).Rows[0]["关联数量"]));
            // Voiding the execution drops its 4 from the related qty.
            Assert.True(oExec.Cancelltion(oExec.omodel.HInterID, ref sErr), sErr);   //作废的执行单不计
            Assert.Equal(0.0, ClsPub.isDoule(Source(lPlan).Rows[0]["关联数量"]));

            // Closing removes the checked plan from the source view entirely.
            Assert.True(oPlan.CloseBill(lPlan, ref sErr), sErr);    //关闭后不可选
            Assert.Equal(0, Source(lPlan).Rows.Count);
        }

        [Fact]
        public void SellPlanExecuteBillList_ShowsRows_AndPrints()
        {
            string sErr = "";
            ClsXs_SellPlanExecuteBill oExec = new ClsXs_SellPlanExecuteBill();
            oExec.omodel.HBillNo = Fixture.NewNo("TZX");
            oExec.omodel.HDeptID = 2;
            // These executions have no source plan, so the list must show lines that are not
            // linked to any plan.
            oExec.DetailColl.Add(new ClsXs_SellPlanExecuteBillSub { HMaterID = 3, HUnitID = 1, HPlanQty = 6, HQty = 6, HPrice = 1, HMoney = 6 });
            oExec.DetailColl.Add(new ClsXs_SellPlanExecuteBillSub { HMaterID = 4, HUnitID = 2, HPlanQty = 2, HQty = 1, HPrice = 9, HMoney = 9 });
            Assert.True(oExec.AddBill(ref sErr), sErr);
            Xs_SellPlanExecuteBillList f = Fixture.Open(new Xs_SellPlanExecuteBillList(), "timer2");
            f.sDlgWhere = " and 单据号='" + oExec.omodel.HBillNo + "'";
            Reflect.Call(f, "Display");
            Assert.Equal(2, Reflect.Get<DataGridView>(f, "grdMain").RowCount);
            // The 1416 template preview must include a material name from one of the lines.
            string sPreview = Fixture.Preview(f, "Report/1416/销售计划执行.grf");
            Assert.Contains("法兰组件", sPreview);
            f.Close();
        }
    }
}

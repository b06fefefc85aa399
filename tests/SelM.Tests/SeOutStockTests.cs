/*
 * Tests the delivery notice and return notice forms, with their lists and query windows, in one
 * collection that runs alone. NewOrder and NewDelivery save source bills through the DAL. The bill
 * forms then pull lines from those bills through the source selection window, which PickSource
 * answers inside Dialogs.Answer. Each test checks the form, then the database views and tables,
 * including the quantities written back onto the source bills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DAL;
using Model;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    /// <summary>不与其他测试类并行：Dialogs.Answer 会应答同时打开的任何模态窗口，ClsPub 的当前用户等也是静态的</summary>
    [CollectionDefinition("SeOutStock", DisableParallelization = true)]
    public class SeOutStockCollection
    {
    }

    [Collection("SeOutStock")]
    public class SeOutStockTests
    {
        /// <summary>
        /// Runs before each test; admin is the user the assertions expect as checker, closer and
        /// voider.
        /// </summary>
        public SeOutStockTests()
        {
            SelM.Program.Init();
            ClsPub.CurUserName = "admin";
        }

        /// <summary>经 DAL 存一张两行的销售订单（数量 10、4，单价 5、2.5）</summary>
        private static ClsXs_SeOrderBill NewOrder()
        {
            string sErr = "";
            ClsXs_SeOrderBill oBill = new ClsXs_SeOrderBill();
            oBill.omodel.HBillNo = Fixture.NewNo("TDD");
            oBill.omodel.HCusID = 1;
            oBill.omodel.HDeptID = 1;
            oBill.omodel.HEmpID = 1;
            oBill.omodel.HCurID = 1;
            oBill.omodel.HExRate = 1;
            oBill.omodel.HSSID = 1;
            oBill.omodel.HAddress = "上海";
            // Line amounts are 10×5=50 and 4×2.5=10, with no tax set.
            oBill.DetailColl.Add(new ClsXs_SeOrderBillSub { HMaterID = 1, HUnitID = 1, HQty = 10, HPrice = 5, HMoney = 50 });
            oBill.DetailColl.Add(new ClsXs_SeOrderBillSub { HMaterID = 2, HUnitID = 1, HQty = 4, HPrice = 2.5, HMoney = 10 });
            Assert.True(oBill.AddBill(ref sErr), sErr);
            return oBill;
        }

        /// <summary>经 DAL 存一张两行的发货通知单（数量 10、4，金额 50、10），行上仓库为成品仓</summary>
        private static ClsXs_SeOutStockBill NewDelivery()
        {
            string sErr = "";
            ClsXs_SeOutStockBill oBill = new ClsXs_SeOutStockBill();
            oBill.omodel.HBillNo = Fixture.NewNo("TFH");
            oBill.omodel.HCusID = 1;
            oBill.omodel.HDeptID = 1;
            oBill.omodel.HEmpID = 1;
            oBill.omodel.HSSID = 1;
            oBill.omodel.HWHID = 1;
            oBill.omodel.HAddress = "上海";
            oBill.DetailColl.Add(new ClsXs_SeOutStockBillSub { HMaterID = 1, HUnitID = 1, HQty = 10, HPrice = 5, HMoney = 50, HWHID = 1, HSeOrderInterID = 999000007, HSeOrderEntryID = 1, HSeOrderBillNo = "DD7" });
            oBill.DetailColl.Add(new ClsXs_SeOutStockBillSub { HMaterID = 2, HUnitID = 1, HQty = 4, HPrice = 2.5, HMoney = 10, HWHID = 1 });
            Assert.True(oBill.AddBill(ref sErr), sErr);
            return oBill;
        }

        /// <summary>选源单窗口中选中单据号为 sBillNo 的各行，按确定</summary>
        private static bool PickSource(Form f, string sBillType, string sBillNo)
        {
            // Any form other than the selection window of the given bill type is left alone; that
            // window is named "Cls_S_" plus the type.
            if (f.Name != "Cls_S_" + sBillType) return true;
            DataGridView grd = null;
            // When there are several grids, the last one among the top-level controls is used.
            foreach (Control c in f.Controls)
                if (c is DataGridView) grd = (DataGridView)c;
            if (grd == null) return false;
            if (grd.Rows.Count == 0) return true;   //列表尚未绑定好，下次再选
            grd.ClearSelection();
            foreach (DataGridViewRow r in grd.Rows)
                r.Selected = ClsPub.isStrNull(((DataRowView)r.DataBoundItem)["单据号"]) == sBillNo;
            // Setting DialogResult to OK closes the modal window as if its OK button had been
            // pressed.
            f.DialogResult = DialogResult.OK;
            return true;
        }

        private static T Ctl<T>(Form frm, string sName) where T : Control
        {
            // Searches child controls recursively and takes the first match; a name that matches
            // nothing throws on the empty result array.
            return (T)frm.Controls.Find(sName, true)[0];
        }

        private static DataGridView SelectFirstRow(Form frm)
        {
            DataGridView grd = Reflect.Get<DataGridView>(frm, "grdMain");
            // The list and query actions below act on the selected row.
            Fixture.SelectRow(grd, 0);
            return grd;
        }

        [Fact]
        public void DeliveryNotice_PullsTwoOrderLines_RefusesMissingCustomer_SavesShowsAndChecks()
        {
            ClsXs_SeOrderBill oOrder = NewOrder();
            Xs_SeOutStockBill frm = new Xs_SeOutStockBill();
            // The form is shown, then the tick handler creates the new bill.
            frm.Show();
            Reflect.Click(frm, "timer1_Tick");                          //新增
            Ctl<ComboBox>(frm, "cmbSourceBillType").Text = "销售订单";
            // Picks both lines of the new order.
            Dialogs.Answer(() => Reflect.Click(frm, "cmdSourceBillNo_Click"), f => PickSource(f, "1401", oOrder.omodel.HBillNo));
            DataGridView grd = Reflect.Get<DataGridView>(frm, "grdMain");
            // Row 0 carries the order's amount 50 and row 1 its quantity 4.
            Assert.Equal(50.0, ClsPub.isDoule(grd.Rows[0].Cells[Xs_SeOutStockBill.HMoneyCol].Value));
            Assert.Equal(4.0, ClsPub.isDoule(grd.Rows[1].Cells[Xs_SeOutStockBill.HQtyCol].Value));
            //表头仓库带到各行
            Dialogs.Answer(() => Reflect.Click(frm, "cmdHWHID_Click"), f =>
            {
                // For the base selection window, the filter is set to the warehouse name; other
                // forms are left alone.
                if (!(f is FrmBaseSelect)) return true;
                ((FrmBaseSelect)f).txtFilter.Text = "成品仓";
                return false;
            });
            // Row 1's warehouse id becomes 1 after the header warehouse is chosen.
            Assert.Equal("1", ClsPub.isStrNull(grd.Rows[1].Cells[Xs_SeOutStockBill.HWHIDCol].Value));
            // Clearing the customer text must make the save stop at the customer check.
            Ctl<TextBox>(frm, "txtHCusID").Text = "";
            List<string> texts = Dialogs.Answer(() => Reflect.Click(frm, "bc_Click"));
            Assert.Contains(texts, t => t.Contains("客户没有选择"));

            Ctl<TextBox>(frm, "txtHCusID").Text = "上海宏达机电";
            // The customer id is held in the text box's Tag, so both the text and the Tag are set.
            Ctl<TextBox>(frm, "txtHCusID").Tag = "1";
            texts = Dialogs.Answer(() => Reflect.Click(frm, "bc_Click"));
            Assert.Contains(texts, t => t.Contains("单据存盘完毕"));
            long lID = frm.BillOld.omodel.HInterID;
            DataTable dt = Fixture.Query("select * from h_v_Xs_SeOutStockBillList where hmainid=" + lID + " order by hsubid");
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(oOrder.omodel.HBillNo, dt.Rows[1]["销售订单号"]);
            Assert.Equal("成品仓", dt.Rows[1]["发货仓库"]);
            Assert.Equal(4.0, ClsPub.isDoule(Fixture.Query("select 发货数量 from h_v_Xs_SeOrderBillList where hmainid=" + oOrder.omodel.HInterID + " and hsubid=2").Rows[0][0]));
            //存盘后重读显示
            Assert.Equal("球阀", ClsPub.isStrNull(grd.Rows[0].Cells[Xs_SeOutStockBill.HMaterNameCol].Value));
            Assert.Equal("上海宏达机电", Ctl<TextBox>(frm, "txtHCusID").Text);

            // After checking, the checker label shows admin and editing is refused.
            Dialogs.Answer(() => Reflect.Click(frm, "sh_Click"));
            Assert.Equal("admin", Ctl<Label>(frm, "txtHChecker").Text);
            texts = Dialogs.Answer(() => Reflect.Click(frm, "xg_Click"));
            Assert.Contains(texts, t => t.Contains("已经被审核"));
            // Fixture.Print returns the report output as text, which is checked for the bill
            // number and a material name.
            string sOut = Fixture.Print(frm, "Report/1402/发货通知单.grf");
            Assert.Contains("单据号=" + Ctl<TextBox>(frm, "txtHBillNo").Text, sOut);
            Assert.Contains("闸阀", sOut);

            //复制为新单据：新单号，两行照存
            Reflect.Click(frm, "fz_Click");
            Dialogs.Answer(() => Reflect.Click(frm, "bc_Click"));
            // The copy is saved as a new bill with a new id and both lines.
            Assert.NotEqual(lID, frm.BillOld.omodel.HInterID);
            Assert.Equal(2, Fixture.Query("select * from Xs_SeOutStockBillSub where HInterID=" + frm.BillOld.omodel.HInterID).Rows.Count);
            frm.Close();
        }

        [Fact]
        public void ReturnNotice_PullsDeliveryLines_ReturnedQtyStopsFurtherPulls_UntilVoided()
        {
            ClsXs_SeOutStockBill oOut = NewDelivery();
            // The delivery's id is used to read its lines back from the view.
            long lOut = oOut.omodel.HInterID;
            Xs_SeOutStockBackBill frm = new Xs_SeOutStockBackBill();
            frm.Show();
            Reflect.Click(frm, "timer1_Tick");
            Ctl<ComboBox>(frm, "cmbSourceBillType").Text = "发货通知单";
            // Picks both lines of the delivery notice.
            Dialogs.Answer(() => Reflect.Click(frm, "cmdSourceBillNo_Click"), f => PickSource(f, "1402", oOut.omodel.HBillNo));
            DataGridView grd = Reflect.Get<DataGridView>(frm, "grdMain");
            Assert.Equal("成品仓", ClsPub.isStrNull(grd.Rows[0].Cells[Xs_SeOutStockBackBill.HWHNameCol].Value));
            Assert.Equal("DD7", ClsPub.isStrNull(grd.Rows[0].Cells[Xs_SeOutStockBackBill.HSeOrderBillNoCol].Value));
            Ctl<TextBox>(frm, "txtHAddress").Text = "上海";
            List<string> texts = Dialogs.Answer(() => Reflect.Click(frm, "bc_Click"));
            Assert.Contains(texts, t => t.Contains("单据存盘完毕"));

            string sSource = "select * from h_v_Xs_SeOutStockBillList where hmainid=" + lOut;
            DataTable dt = Fixture.Query(sSource + " order by hsubid");
            Assert.Equal(10.0, ClsPub.isDoule(dt.Rows[0]["退货数量"]));
            Assert.Equal(0, Fixture.Query(sSource + " And 数量>退货数量 ").Rows.Count);   //选单条件
            Dialogs.Answer(() => Reflect.Click(frm, "zf_Click"));                 //作废的退货不计
            // After the void, both delivery lines again have a quantity above the returned
            // quantity.
            Assert.Equal(2, Fixture.Query(sSource + " And 数量>退货数量 ").Rows.Count);
            frm.Close();
        }

        [Fact]
        public void DeliveryList_ShowsTheBillsRows_ClosesAndVoidsTheDeliveryNotice_Prints()
        {
            ClsXs_SeOutStockBill oOut = NewDelivery();
            string sErr = "";
            // The delivery is checked through the DAL before the list is opened.
            Assert.True(oOut.CheckBill(oOut.omodel.HInterID, ref sErr), sErr);
            Xs_SeOutStockBillList frm = new Xs_SeOutStockBillList();
            // The filter is set before the form opens and ticks, so the first load shows only this
            // bill.
            frm.sDlgWhere = " and 单据号='" + oOut.omodel.HBillNo + "'";
            Fixture.Open(frm, "timer2");
            Reflect.Click(frm, "timer1_Tick");
            Assert.Equal(2, SelectFirstRow(frm).Rows.Count);
            Assert.Equal("查询出 1 张单据", Ctl<Label>(frm, "lbldj").Text);
            //合计栏只加数量、金额：单价、汇率、内码不加
            DataGridView grd = SelectFirstRow(frm), sum = Reflect.Get<DataGridView>(frm, "grdSum");
            // 10 + 4 = 14 appears in the sum row under the quantity column.
            Assert.Equal(14.0, ClsPub.isDoule(sum.Rows[0].Cells[Fixture.Col(grd, "数量")].Value));
            foreach (string sCol in new[] { "单价", "汇率", "销售订单主内码" })
                Assert.Null(sum.Rows[0].Cells[Fixture.Col(grd, sCol)].Value);

            string sMain = "select HCloseMan,HDeleteMan from Xs_SeOutStockBillMain where HInterID=" + oOut.omodel.HInterID;
            // Close and void from the list's menu act on the selected row's bill and record admin.
            Dialogs.Answer(() => Reflect.Click(frm, "关闭ToolStripMenuItem_Click"));
            Assert.Equal("admin", Fixture.Query(sMain).Rows[0]["HCloseMan"]);
            Dialogs.Answer(() => Reflect.Click(frm, "作废ToolStripMenuItem_Click"));
            Assert.Equal("admin", Fixture.Query(sMain).Rows[0]["HDeleteMan"]);

            string sOut = Fixture.Print(frm, "Report/1402/发货通知单.grf");
            Assert.Contains("单据号=" + oOut.omodel.HBillNo, sOut);
            Assert.Contains("球阀", sOut);
            frm.Close();
        }

        [Fact]
        public void DeliveryQuery_FindsTheBillWithItsAmount_ChecksAndClosesIt()
        {
            ClsXs_SeOutStockBill oOut = NewDelivery();
            Xs_SeOutStockBillQuery frm = Fixture.Open(new Xs_SeOutStockBillQuery(), "timer1");
            Ctl<TextBox>(frm, "txtHBillNo").Text = oOut.omodel.HBillNo;
            Reflect.Click(frm, "btnOK_Click");
            DataGridView grd = SelectFirstRow(frm);
            Assert.Equal(1, grd.Rows.Count);
            // The bill amount is 50 + 10 = 60.
            Assert.Equal(60.0, ClsPub.isDoule(grd.Rows[0].Cells[Fixture.Col(grd, "单据金额")].Value));

            string sMain = "select HChecker,HCloseMan from Xs_SeOutStockBillMain where HInterID=" + oOut.omodel.HInterID;
            Dialogs.Answer(() => Reflect.Click(frm, "审核ToolStripMenuItem_Click"));
            Assert.Equal("admin", Fixture.Query(sMain).Rows[0]["HChecker"]);
            // A second check is refused with an already-checked message.
            List<string> texts = Dialogs.Answer(() => Reflect.Click(frm, "审核ToolStripMenuItem_Click"));
            Assert.Contains(texts, t => t.Contains("单据已审核"));
            Dialogs.Answer(() => Reflect.Click(frm, "关闭ToolStripMenuItem_Click"));
            Assert.Equal("admin", Fixture.Query(sMain).Rows[0]["HCloseMan"]);
            frm.Close();
        }

        [Fact]
        public void ReturnListAndQuery_ShowTheReturnNotice_QueryClosesIt()
        {
            string sErr = "";
            ClsXs_SeOutStockBackBill oBack = new ClsXs_SeOutStockBackBill();
            oBack.omodel.HBillNo = Fixture.NewNo("TTH");
            oBack.omodel.HCusID = 2;
            // The return lines are 2×8=16 and 1×4=4, so the bill amount is 20, for customer 2,
            // whose name the query shows.
            oBack.DetailColl.Add(new ClsXs_SeOutStockBackBillSub { HMaterID = 3, HUnitID = 1, HQty = 2, HPrice = 8, HMoney = 16, HWHID = 2 });
            oBack.DetailColl.Add(new ClsXs_SeOutStockBackBillSub { HMaterID = 1, HUnitID = 1, HQty = 1, HPrice = 4, HMoney = 4, HWHID = 2 });
            Assert.True(oBack.AddBill(ref sErr), sErr);

            Xs_SeOutStockBackBillList frmList = new Xs_SeOutStockBackBillList();
            frmList.sDlgWhere = " and 单据号='" + oBack.omodel.HBillNo + "'";
            Fixture.Open(frmList, "timer2");
            Reflect.Click(frmList, "timer1_Tick");
            // Two grid rows, one per line.
            Assert.Equal(2, Reflect.Get<DataGridView>(frmList, "grdMain").Rows.Count);
            frmList.Close();

            Xs_SeOutStockBackBillQuery frm = Fixture.Open(new Xs_SeOutStockBackBillQuery(), "timer1");
            Ctl<TextBox>(frm, "txtHBillNo").Text = oBack.omodel.HBillNo;
            Reflect.Click(frm, "btnOK_Click");
            DataGridView grd = SelectFirstRow(frm);
            Assert.Equal(20.0, ClsPub.isDoule(grd.Rows[0].Cells[Fixture.Col(grd, "单据金额")].Value));
            Assert.Equal("广州恒通贸易", ClsPub.isStrNull(grd.Rows[0].Cells[Fixture.Col(grd, "客户")].Value));
            // Closing from the query window's menu records admin.
            Dialogs.Answer(() => Reflect.Click(frm, "关闭ToolStripMenuItem_Click"));
            Assert.Equal("admin", Fixture.Query("select HCloseMan from Xs_SeOutStockBackBillMain where HInterID=" + oBack.omodel.HInterID).Rows[0][0]);
            frm.Close();
        }

    }
}

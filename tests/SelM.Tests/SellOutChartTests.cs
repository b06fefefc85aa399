/*
 * Tests the sales-out analysis forms, each queried through its condition dialog, with some drilled
 * into another analysis. The constructor inserts a customer in region 3 and two sell-out bills
 * dated two years back. In February it sells 2 units of material 1 for 200; in May, 10 units of
 * material 3 for 150. So the year totals 12 units and 350 in amount, and every assertion checks
 * parts of these totals for this customer. Run shows a form and its dialog, lets the test set
 * dialog fields through dynamic, hides the dialog and calls Display.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    /// <summary>销售分析：各报表经其条件窗体查询销售出库，并下钻</summary>
    public class SellOutChartTests
    {
        /// <summary>
        /// The customer code is TC plus the tick count modulo 100000000, at most ten characters.
        /// </summary>
        private readonly string sCus = "TC" + DateTime.Now.Ticks % 100000000;
        /// <summary>
        /// The year before last, as text for the year combo.
        /// </summary>
        private readonly string sYear = (DateTime.Today.Year - 2).ToString();

        public SellOutChartTests()
        {
            SelM.Program.Init();
            //本测试自己的客户（区域华北 03）与前年的两张销售出库单
            long lID = DateTime.Now.Ticks % 1000000000 + 1000000;
            string sErr = "";
            // All three inserts run in one call, and sErr must come back empty.
            new ClsCN().RunProcReturn("insert into Gy_Customer (HItemID,HNumber,HName,HRegionID) values (" + lID + ",'" + sCus + "','测试客户',3);"
                + "insert into Kf_SellOutBillMain (HInterID,HBillNo,HDate,HYear,HPeriod,HCusID) values (" + lID + ",'T1','" + sYear + "-02-01'," + sYear + ",2," + lID + "),(" + (lID + 1) + ",'T2','" + sYear + "-05-01'," + sYear + ",5," + lID + ");"
                + "insert into Kf_SellOutBillSub (HInterID,HEntryID,HMaterID,HUnitID,HQty,HPrice,HMoney) values (" + lID + ",1,1,1,2,100,200),(" + (lID + 1) + ",1,3,1,10,15,150)", "t", ref sErr);
            Assert.Equal("", sErr);
        }

        private DataGridView Run(Form oFrm, Action<dynamic> setDlg)
        {
            oFrm.Show();
            Form oDlg = Reflect.Get<Form>(oFrm, "oDlg");
            oDlg.Show();    //载入会计年的选项
            // The dialog is passed as dynamic, so each test can set the controls of its own dialog
            // type by name.
            setDlg(oDlg);
            // The dialog object stays on the form, so a later Run on the same form starts from
            // these values.
            oDlg.Hide();
            Reflect.Call(oFrm, "Display");
            return Reflect.Get<DataGridView>(oFrm, "grdMain");
        }

        /// <summary>
        /// Returns the first row whose cell in sCol equals sValue, or null if none does.
        /// </summary>
        private DataGridViewRow Row(DataGridView grd, string sCol, string sValue)
        {
            foreach (DataGridViewRow r in grd.Rows)
                if (ClsPub.isStrNull(r.Cells[sCol].Value) == sValue) return r;
            return null;
        }

        [Fact]
        public void Cus2_ShowsMonthlyAmounts_AndDrillsToDetail()
        {
            Xs_SellOutBill_Cus2_TeeChart oFrm = new Xs_SellOutBill_Cus2_TeeChart();
            DataGridView grd = Run(oFrm, d => { d.cmbYear.Text = sYear; d.txtHBCusID.Text = sCus; d.txtHECusID.Text = sCus; });
            DataGridViewRow r = Row(grd, "客户代码", sCus);
            // February holds 200, and the total is 200 + 150.
            Assert.Equal(200.0, ClsPub.isDoule(r.Cells["2月"].Value));
            Assert.Equal(350.0, ClsPub.isDoule(r.Cells["合计"].Value));
            // The current cell picks the row whose customer is passed to the detail form's dialog.
            grd.CurrentCell = r.Cells["客户代码"];
            Reflect.Click(oFrm, "mx_Click");
            // The detail analysis opens as its own form, found by name.
            Xs_SellOutBill_Mx2_TeeChart oMx = (Xs_SellOutBill_Mx2_TeeChart)Application.OpenForms["Xs_SellOutBill_Mx2_TeeChart"];
            Assert.Equal(sCus, oMx.oDlg.txtHBCusID.Text);
            oMx.Close();
            oFrm.Close();
        }

        [Theory]
        [InlineData(typeof(Xs_SellOutBill_Cus_TeeChart), 12.0)]
        [InlineData(typeof(Xs_SellOutBill_CP_TeeChart), 12.0)]
        [InlineData(typeof(Xs_SellOutBill_CP2_TeeChart), 350.0)]
        [InlineData(typeof(Xs_SellOutBill_Mx_TeeChart), 12.0)]
        [InlineData(typeof(Xs_SellOutBill_Mx2_TeeChart), 350.0)]
        [InlineData(typeof(Xs_SellOutBill_Type_TeeChart), 12.0)]
        public void EachAnalysis_TotalsTheYearsSalesOut(Type tForm, double dTotal)
        {
            Form oFrm = (Form)Activator.CreateInstance(tForm);
            DataGridView grd = Run(oFrm, d => { d.cmbYear.Text = sYear; d.txtHBCusID.Text = sCus; d.txtHECusID.Text = sCus; });
            double dSum = 0;
            foreach (DataGridViewRow r in grd.Rows)
                dSum += ClsPub.isDoule(r.Cells["合计"].Value);
            Assert.Equal(dTotal, dSum);
            oFrm.Close();
        }

        [Fact]
        public void Quyu_HonoursTheRegionRange_AndSumFlagGroupsByCategory()
        {
            Xs_SellOutBill_Quyu_TeeChart oFrm = new Xs_SellOutBill_Quyu_TeeChart();
            // The region range 01 to 03 includes the customer's region 03.
            DataGridView grd = Run(oFrm, d => { d.cmbYear.Text = sYear; d.txtHBCusID.Text = sCus; d.txtHECusID.Text = sCus; d.txtHBRegionID.Text = "01"; d.txtHERegionID.Text = "03"; });
            Assert.Equal(12.0, ClsPub.isDoule(Row(grd, "区域代码", "03").Cells["合计"].Value));
            // Only the sum flag changes; the customer and year set in the first run stay in the
            // dialog.
            grd = Run(oFrm, d => d.chkHSumFlag.Checked = true);
            // With the seeded materials, material 1's 2 units fall under category 01, and material
            // 3's 10 units in May under 02.
            Assert.Equal(2.0, ClsPub.isDoule(Row(grd, "大类代码", "01").Cells["合计"].Value));
            Assert.Equal(10.0, ClsPub.isDoule(Row(grd, "大类代码", "02").Cells["5月"].Value));
            oFrm.Close();
        }

        [Fact]
        public void Sum_ShowsOneRowPerYear_AndDrillsToCustomers()
        {
            Xs_SellOutBill_Sum_TeeChart oFrm = new Xs_SellOutBill_Sum_TeeChart();
            // No year is set. There is one row because only this customer is selected and both its
            // bills fall in one year.
            DataGridView grd = Run(oFrm, d => { d.txtHBCusID.Text = sCus; d.txtHECusID.Text = sCus; });
            Assert.Equal(1, grd.Rows.Count);
            Assert.Equal(350.0, ClsPub.isDoule(grd.Rows[0].Cells["金额"].Value));
            DataGridView sum = Reflect.Get<DataGridView>(oFrm, "grdSum");
            Assert.Equal("合计", sum.Rows[0].Cells[Fixture.Col(grd, "会计年")].Value);   //会计年不合计
            grd.CurrentCell = grd.Rows[0].Cells["会计年"];
            // Drills from the selected year into the customer analysis.
            Reflect.Click(oFrm, "kh_Click");
            Form oCus = Application.OpenForms["Xs_SellOutBill_Cus_TeeChart"];
            Assert.Equal(sCus, ((Xs_SellOutBill_Cus_TeeChart)oCus).oDlg.txtHBCusID.Text);
            //所点的会计年带入客户分析的条件窗体与查询
            Form oCusDlg = ((Xs_SellOutBill_Cus_TeeChart)oCus).oDlg;
            // Showing the dialog loads its year options, so the year passed in can be read back.
            oCusDlg.Show();
            oCusDlg.Hide();
            Assert.Equal(sYear, ((Xs_SellOutBill_Cus_TeeChart)oCus).oDlg.cmbYear.Text);
            Reflect.Call(oCus, "Display");
            Assert.Equal(12.0, ClsPub.isDoule(Row(Reflect.Get<DataGridView>(oCus, "grdMain"), "客户代码", sCus).Cells["合计"].Value));
            oCus.Close();
            oFrm.Close();
        }

        [Fact]
        public void Cus_PrintsTheGridsRows()
        {
            Xs_SellOutBill_Cus_TeeChart oFrm = new Xs_SellOutBill_Cus_TeeChart();
            Run(oFrm, d => { d.cmbYear.Text = sYear; d.txtHBCusID.Text = sCus; d.txtHECusID.Text = sCus; });
            Reflect.Click(oFrm, "dy_Click");
            // Printing writes its output to a text file beside the report.
            string sOut = System.IO.File.ReadAllText(ClsPub.AppPath + "/Report/Xs_SellOutBill_Cus_TeeChart.grf.print.txt");
            // A tab-separated row: code, name, two empty fields, twelve monthly quantities with 2
            // in February and 10 in May, then the total 12.
            Assert.Contains(sCus + "\t测试客户\t\t\t0\t2\t0\t0\t10\t0\t0\t0\t0\t0\t0\t0\t12", sOut);
            oFrm.Close();
        }
    }
}

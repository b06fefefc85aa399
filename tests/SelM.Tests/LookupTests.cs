/*
 * Checks three lookups against rows each test inserts: the customer selection dialog filling a
 * text box, loading a material with its unit, and picking a material's selling price for a
 * customer and date.
 */
using System;
using System.Windows.Forms;
using BLL;
using DAL;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class LookupTests
    {
        public LookupTests() { SelM.Program.Init(); }

        //本测试自建的资料内码与代码
        private static long NewID()
        {
            // Microsecond ticks modulo 10^12 plus 100000 give fresh IDs per run, used both as
            // HItemID and inside the codes.
            return 100000 + (DateTime.Now.Ticks / 10 % 1000000000000);
        }

        [Fact]
        public void SetTextByCus_FillsCodeAndIDFromTheDialog()
        {
            long lID = NewID();
            Fixture.Query("insert into Gy_Customer (HItemID,HNumber,HName) values (" + lID + ",'TC" + lID + "','测试客户" + lID + "')");
            TextBox txt = new TextBox();
            Dialogs.Answer(() => ClsBaseSelect.SetTextByCus(txt), f =>
            {
                ((FrmBaseSelect)f).txtFilter.Text = "测试客户" + lID;   //过滤后只剩这一行，按确定
                return false;
            });
            // The box ends with the customer's code as Text and its HItemID, as a string, in Tag.
            Assert.Equal("TC" + lID, txt.Text);
            Assert.Equal(lID.ToString(), txt.Tag);

            //过滤文字中的 * % [ ] 按原字符比较
            Fixture.Query("insert into Gy_Customer (HItemID,HNumber,HName) values (" + (lID + 1) + ",'TD" + lID + "','测试[客户]*%" + lID + "')");
            Dialogs.Answer(() => ClsBaseSelect.SetTextByCus(txt), f =>
            {
                ((FrmBaseSelect)f).txtFilter.Text = "[客户]*%" + lID;
                return false;
            });
            Assert.Equal("TD" + lID, txt.Text);
        }

        [Fact]
        public void GetInfoByID_FillsOmodelAndOModelWithTheMaterialsUnit()
        {
            long lID = NewID();
            Fixture.Query("insert into Gy_Material (HItemID,HNumber,HName,HModel,HUnitID) values (" + lID + ",'TM" + lID + "','测试物料','DN10',2)");
            ClsK3_Material_View oView = new ClsK3_Material_View();
            Assert.True(oView.GetInfoByID(lID));
            Assert.Equal("DN10", oView.omodel.HModel);
            // The unit comes through oModel: unit ID 2 from the material row, shown by its code
            // SET.
            Assert.Equal("SET", oView.oModel.HUnitNumber);
            Assert.Equal(2, oView.oModel.HUnitID);
            Assert.False(oView.GetInfoByID(-1));
        }

        [Fact]
        public void SetGridMaterSelPrice_PrefersTheCustomersOwnPrice()
        {
            long lMat = NewID(), lCus = lMat;
            // There are three prices: customer 0 at 100, this customer at 90 for a range covering
            // the query date, and this customer at 80 for a range that ends before it.
            Fixture.Query("insert into Gy_Material (HItemID,HNumber,HName) values (" + lMat + ",'TP" + lMat + "','测试价格物料');"
                + "insert into Gy_MaterPrice values (0," + lMat + ",'2020-01-01','2030-12-31',100),(" + lCus + "," + lMat + ",'2020-01-01','2030-12-31',90),"
                + "(" + lCus + "," + lMat + ",'2010-01-01','2019-12-31',80)");
            DataGridView grd = new DataGridView { ColumnCount = 3, AllowUserToAddRows = false };
            grd.Rows.Add("", lMat.ToString(), "");
            ClsPub_BLL.SetGridMaterSelPrice(lCus, new DateTime(2026, 5, 1), 0, grd, 0, 1, 2);
            // The customer's own price valid on the query date wins, 90, over both the customer-0
            // price and the expired 80.
            Assert.Equal(90.0, grd.Rows[0].Cells[2].Value);
            Assert.Equal(1, grd.Rows[0].Cells[0].Value);
            // A customer with no own price falls back to the customer-0 price of 100.
            ClsPub_BLL.SetGridMaterSelPrice(lCus + 1, new DateTime(2026, 5, 1), 0, grd, 0, 1, 2);
            Assert.Equal(100.0, grd.Rows[0].Cells[2].Value);
        }
    }
}

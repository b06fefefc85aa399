using System;
using System.Data;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class K3Tests
    {
        public K3Tests() { SelM.Program.Init(); }

        /// <summary>新建一张两行的 K3 销售订单（单据号唯一）</summary>
        static DAL.ClsXs_SeOrderBill_K3 NewOrder(long lCusID)
        {
            string sErr = "";
            DAL.ClsXs_SeOrderBill_K3 o = new DAL.ClsXs_SeOrderBill_K3();
            o.omodel.HBillNo = "K3T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            o.omodel.HCusID = lCusID;
            o.omodel.HDeptID = 1;
            o.omodel.HEmpID = 1;
            o.omodel.HCurID = 1;
            o.DetailColl.Add(new Model.ClsXs_SeOrderBillSub_K3 { HMaterID = 1, HUnitID = 1, HQty = 10, HPrice = 100, HMoney = 1000, HTaxRate = 17, HTaxMoney = 170, HlineTotal = 1170, HDate = DateTime.Today });
            o.DetailColl.Add(new Model.ClsXs_SeOrderBillSub_K3 { HMaterID = 2, HUnitID = 1, HQty = 1, HPrice = 200, HMoney = 200, HTaxRate = 17, HTaxMoney = 34, HlineTotal = 234, HDate = DateTime.Today });
            Assert.True(o.AddBill(ref sErr), sErr);
            return o;
        }

        static DataRow ListRow(long lInterID, int iEntryID)
        {
            return new ClsCN().RunProcReturn("select * from h_v_Xs_SeOrderBillList_K3 where hmainid=" + lInterID + " and hsubid=" + iEntryID, "t").Tables[0].Rows[0];
        }

        [Fact]
        public void ConFirmBill_ConfirmsOnce_ChangesDate_RefusesVoidedOrder()
        {
            string sErr = "";
            long lID = NewOrder(1).omodel.HInterID;
            DAL.ClsXs_SeOrderBill_K3 oBill = new DAL.ClsXs_SeOrderBill_K3();
            Assert.True(oBill.ConFirmBill(lID, 1, ClsPub.isDate("1900-01-01"), 1, ref sErr), sErr);
            Assert.Equal("admin", ListRow(lID, 1)["确认人"]);
            Assert.False(oBill.ConFirmBill(lID, 1, ClsPub.isDate("1900-01-01"), 1, ref sErr));
            Assert.Equal("订单行已确认", sErr);
            Assert.True(oBill.ConFirmBill(lID, 2, new DateTime(2027, 3, 5), 2, ref sErr), sErr);
            Assert.Equal(new DateTime(2027, 3, 5), ListRow(lID, 2)["交货日期"]);
            Assert.True(oBill.Cancelltion(lID, ref sErr), sErr);
            Assert.False(oBill.ConFirmBill(lID, 2, DateTime.Today, 2, ref sErr));
            Assert.Equal("订单已作废", sErr);
        }

        [Fact]
        public void Review_ChecksEachStepOnce_RefusesAfterReturn()
        {
            string sErr = "";
            DAL.ClsXs_SeOrderBill_K3 oOrder = NewOrder(2);
            long lID = oOrder.omodel.HInterID;
            DAL.ClsK3_SeOrderBill_CheckExtend_Ctl oCtl = new DAL.ClsK3_SeOrderBill_CheckExtend_Ctl();
            Assert.True(oCtl.ShowBill(lID, ref sErr), sErr);
            Assert.Equal(0, oCtl.omodel.HItemID);
            Assert.Equal(oOrder.omodel.HBillNo, oCtl.omodel.HBillNo);
            Assert.True(oCtl.CheckBill(lID, 3, "产能足够", ref sErr), sErr);
            Assert.Equal("产能审核完成", sErr);
            Assert.False(oCtl.CheckBill(lID, 3, "", ref sErr));
            Assert.True(oCtl.ShowBill(lID, ref sErr));
            Assert.Equal("admin", oCtl.omodel.HProdAbilityChecker);
            Assert.Equal("产能足够", oCtl.omodel.HProdAbilityCheckNote);
            Assert.True(oCtl.AbandonCheck(oCtl.omodel.HItemID, ref sErr), sErr);
            Assert.True(oCtl.CloseBill(lID, ref sErr), sErr);
            Assert.False(oCtl.CheckBill(lID, 3, "", ref sErr));
            Assert.Equal("评审已退回", sErr);
            Assert.True(oCtl.ShowBill(lID, ref sErr));
            Assert.Equal("", oCtl.omodel.HProdAbilityChecker);
            Assert.Equal(DateTime.Today, oCtl.omodel.HBackDate.Date);
        }

        [Fact]
        public void HX_GetICBillNo_GivesSuccessiveNumbers()
        {
            ClsCNK3 oK3 = new ClsCNK3();
            string s1 = ClsPub.isStrNull(oK3.RunProcReturn("exec HX_GetICBillNo 1,81", "t_billcodeby").Tables[0].Rows[0][0]);
            string s2 = ClsPub.isStrNull(oK3.RunProcReturn("exec HX_GetICBillNo 1,81", "t_billcodeby").Tables[0].Rows[0][0]);
            Assert.StartsWith("SEORD", s1);
            Assert.Equal(ClsPub.isLong(s1.Substring(5)) + 1, ClsPub.isLong(s2.Substring(5)));
        }
    }
}

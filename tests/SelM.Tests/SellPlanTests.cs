using System;
using System.Data;
using DAL;
using Model;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class SellPlanTests
    {
        public SellPlanTests() { SelM.Program.Init(); ClsPub.CurUserName = "admin"; }

        private static string NewNo(string sPrefix) { return sPrefix + DateTime.Now.Ticks; }

        /// <summary>经 DAL 存一张两行的销售计划（数量 10 与 5）</summary>
        private static ClsXs_SellPlanBill NewPlan(string sBillNo)
        {
            string sErr = "";
            ClsXs_SellPlanBill oBill = new ClsXs_SellPlanBill();
            oBill.omodel.HBillNo = sBillNo;
            oBill.omodel.HDeptID = 1;
            oBill.omodel.HEmpID = 1;
            oBill.omodel.HCurID = 1;
            oBill.omodel.HExRate = 1;
            oBill.DetailColl.Add(new ClsXs_SellPlanBillSub { HMaterID = 1, HUnitID = 1, HQty = 10, HPrice = 2, HMoney = 20 });
            oBill.DetailColl.Add(new ClsXs_SellPlanBillSub { HMaterID = 2, HUnitID = 1, HQty = 5, HPrice = 3, HMoney = 15 });
            Assert.True(oBill.AddBill(ref sErr), sErr);
            return oBill;
        }

        private static DataTable Source(long lPlanID)
        {
            return new ClsCN().RunProcReturn("select * from h_v_Xs_SellPlanBillList_Source where hmainid=" + lPlanID + " order by hsubid", "t").Tables[0];
        }

        [Fact]
        public void PlanSource_OffersCheckedOpenPlans_WithExecutedQty()
        {
            string sErr = "";
            ClsXs_SellPlanBill oPlan = NewPlan(NewNo("TJH"));
            long lPlan = oPlan.omodel.HInterID;
            Assert.Equal(0, Source(lPlan).Rows.Count);              //未审核不可选
            Assert.True(oPlan.CheckBill(lPlan, ref sErr), sErr);
            Assert.Equal(2, Source(lPlan).Rows.Count);

            ClsXs_SellPlanExecuteBill oExec = new ClsXs_SellPlanExecuteBill();
            oExec.omodel.HBillNo = NewNo("TZX");
            oExec.omodel.HDeptID = 1;
            oExec.DetailColl.Add(new ClsXs_SellPlanExecuteBillSub { HMaterID = 1, HUnitID = 1, HPlanQty = 10, HQty = 4, HSourceInterID = lPlan, HSourceEntryID = 1, HSourceBillType = "1415" });
            Assert.True(oExec.AddBill(ref sErr), sErr);
            DataTable dt = Source(lPlan);
            Assert.Equal(4.0, ClsPub.isDoule(dt.Rows[0]["关联数量"]));
            Assert.Equal(0.0, ClsPub.isDoule(dt.Rows[1]["关联数量"]));

            Assert.True(oExec.Cancelltion(oExec.omodel.HInterID, ref sErr), sErr);   //作废的执行单不计
            Assert.Equal(0.0, ClsPub.isDoule(Source(lPlan).Rows[0]["关联数量"]));

            Assert.True(oPlan.CloseBill(lPlan, ref sErr), sErr);    //关闭后不可选
            Assert.Equal(0, Source(lPlan).Rows.Count);
        }
    }
}

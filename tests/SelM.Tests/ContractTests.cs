using System;
using System.Data;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class ContractTests
    {
        public ContractTests() { SelM.Program.Init(); }

        //本测试自建的资料内码与单据号后缀
        private static long NewID()
        {
            return 100000 + (DateTime.Now.Ticks / 10 % 1000000000000);
        }

        private static DataTable Query(string sql)
        {
            string sErr = "";
            DataSet ds = new ClsCN().RunProcReturn(sql, "t", ref sErr);
            Assert.True(ds != null, sErr);
            return ds.Tables[0];
        }

        /// <summary>自建客户与物料上的一张合同（一行 10 件，价税合计 1130），返回合同内码</summary>
        private static long NewContract(long lID, string sDate)
        {
            Query("insert into Gy_Customer (HItemID,HNumber,HName) values (" + lID + ",'HC" + lID + "','合同客户" + lID + "')");
            Query("insert into Gy_Material (HItemID,HNumber,HName,HUnitID) values (" + lID + ",'HM" + lID + "','合同物料" + lID + "',1)");
            DAL.ClsXs_ContractBill oBill = new DAL.ClsXs_ContractBill();
            oBill.omodel.HBillNo = "HT" + lID;
            oBill.omodel.HDate = DateTime.Parse(sDate);
            oBill.omodel.HCusID = lID;
            oBill.omodel.HContractName = "合同" + lID;
            oBill.DetailColl.Add(new Model.ClsXs_ContractBillSub { HMaterID = lID, HUnitID = 1, HQty = 10, HPrice = 100, HMoney = 1000, HTaxRate = 13, HTaxMoney = 130, HlineTotal = 1130 });
            string sErr = "";
            Assert.True(oBill.AddBill(ref sErr), sErr);
            return oBill.omodel.HInterID;
        }

        [Fact]
        public void ContractReport_SetsEachLineAgainstOrdersDeliveriesAndInvoicesOfItsCustomerAndMaterial()
        {
            long lID = NewID();
            long lContract = NewContract(lID, "2026-03-01");
            //订单 6（另有合同日期前的 100 与作废的 50 不计），发货 4，发票 3（专用发票再 1）
            Query("insert into Xs_SeOrderBillMain (HBillNo,HDate,HCusID) values ('HTO" + lID + "','2026-03-05'," + lID + ");insert into Xs_SeOrderBillSub (HInterID,HEntryID,HMaterID,HQty,HlineTotal) values (LAST_INSERT_ID(),1," + lID + ",6,678)");
            Query("insert into Xs_SeOrderBillMain (HBillNo,HDate,HCusID) values ('HTP" + lID + "','2026-02-05'," + lID + ");insert into Xs_SeOrderBillSub (HInterID,HEntryID,HMaterID,HQty) values (LAST_INSERT_ID(),1," + lID + ",100)");
            Query("insert into Xs_SeOrderBillMain (HBillNo,HDate,HCusID,HDeleteMan) values ('HTV" + lID + "','2026-03-05'," + lID + ",'admin');insert into Xs_SeOrderBillSub (HInterID,HEntryID,HMaterID,HQty) values (LAST_INSERT_ID(),1," + lID + ",50)");
            Query("insert into Xs_SeOutStockBillMain (HBillNo,HDate,HCusID) values ('HTF" + lID + "','2026-03-06'," + lID + ");insert into Xs_SeOutStockBillSub (HInterID,HEntryID,HMaterID,HQty) values (LAST_INSERT_ID(),1," + lID + ",4)");
            Query("insert into Xs_InvoiceBillMain (HBillNo,HDate,HCusID) values ('HTI" + lID + "','2026-03-07'," + lID + ");insert into Xs_InvoiceBillSub (HInterID,HEntryID,HMaterID,HQty,HlineTotal) values (LAST_INSERT_ID(),1," + lID + ",3,339)");
            Query("insert into Xs_InvoiceSpecBillMain (HBillNo,HDate,HCusID) values ('HTS" + lID + "','2026-03-08'," + lID + ");insert into Xs_InvoiceSpecBillSub (HInterID,HEntryID,HMaterID,HQty,HlineTotal) values (LAST_INSERT_ID(),1," + lID + ",1,113)");

            DataTable dt = Query("exec h_p_Xs_ContractReport '2026/3/1','2026/3/31','','','HC" + lID + "','HC" + lID + "','','','合同" + lID + "','','','','',3");
            Assert.Single(dt.Rows);
            DataRow r = dt.Rows[0];
            Assert.Equal(lContract, ClsPub.isLong(r["hmainid"]));
            Assert.Equal(6.0, ClsPub.isDoule(r["订货数量"]));
            Assert.Equal(4.0, ClsPub.isDoule(r["未订货数量"]));
            Assert.Equal(6.0, ClsPub.isDoule(r["未发货数量"]));
            Assert.Equal(4.0, ClsPub.isDoule(r["开票数量"]));
            Assert.Equal(1130.0 - 339 - 113, ClsPub.isDoule(r["未开票金额"]));
            //合同名称不符、日期不在范围内时没有行
            Assert.Empty(Query("exec h_p_Xs_ContractReport '2026/3/1','2026/3/31','','','','','','','别的合同" + lID + "','','','','',3").Rows);
            Assert.Empty(Query("exec h_p_Xs_ContractReport '2026/4/1','2026/4/30','','','HC" + lID + "','HC" + lID + "','','','','','','','',3").Rows);
        }
    }
}

/*
 * Runs one sales-order bill through the DAL against the database. It saves a header with two
 * lines, checks the bill, then modifies it from a fresh object holding one line. It reads the bill
 * back, tests bill-number duplicates, and finally deletes it and confirms it can no longer be
 * shown.
 */
using System;
using DAL;
using Pub_Class;
using Xunit;

namespace SelM.Tests
{
    /// <summary>单据基类：表头表体一起保存、读回，制单人与修改人，单号重复</summary>
    public class BaseBillTests
    {
        public BaseBillTests() { SelM.Program.Init(); }

        [Fact]
        public void AddModifyShow_KeepsLinesMakerAndSignatures()
        {
            // The tick suffix makes the bill number unique per run, so the duplicate checks below
            // see only this bill.
            string sErr = "", sNo = "BB" + DateTime.Now.Ticks;
            ClsXs_SeOrderBill oBill = new ClsXs_SeOrderBill();
            oBill.omodel.HBillNo = sNo;
            oBill.omodel.HCusID = 1;
            oBill.DetailColl.Add(new Model.ClsXs_SeOrderBillSub { HMaterID = 1, HQty = 2, HPrice = 10, HMoney = 20 });
            oBill.DetailColl.Add(new Model.ClsXs_SeOrderBillSub { HMaterID = 2, HQty = 1, HPrice = 5, HMoney = 5 });
            Assert.True(oBill.AddBill(ref sErr), sErr);
            long lID = oBill.omodel.HInterID;
            Assert.True(oBill.CheckBill(lID, ref sErr), sErr);

            ClsXs_SeOrderBill oNew = new ClsXs_SeOrderBill();
            oNew.omodel.HBillNo = sNo;
            oNew.DetailColl.Add(new Model.ClsXs_SeOrderBillSub { HMaterID = 3, HQty = 4 });
            // oNew carries only one line. The read-back expects it to replace both saved lines,
            // renumbered from HEntryID 1, while the maker and checker from the first save stay.
            Assert.True(oNew.ModifyBill(lID, ref sErr), sErr);

            ClsXs_SeOrderBill oOld = new ClsXs_SeOrderBill();
            Assert.True(oOld.ShowBill(lID, ref sErr), sErr);
            Assert.Equal("admin", oOld.omodel.HMaker);
            Assert.Equal("admin", oOld.omodel.HChecker);
            Assert.Equal("admin", oOld.omodel.HUpDater);
            Assert.Equal(2, oOld.omodel.HBillStatus);
            Assert.Single(oOld.DetailColl);
            Assert.Equal(3L, oOld.DetailColl[0].HMaterID);
            Assert.Equal(1, oOld.DetailColl[0].HEntryID);

            // With AddNew and id 0, the saved number counts as taken. With Editing and the bill's
            // own id, the bill must not count against itself.
            Assert.True(oNew.IsExistBillNo(ref sErr, sNo, ClsPub.Enum_BillStatus.AddNew, 0));
            Assert.False(oNew.IsExistBillNo(ref sErr, sNo, ClsPub.Enum_BillStatus.Editing, lID));
            Assert.True(oOld.DeleteBill(lID, ref sErr), sErr);
            Assert.False(oOld.ShowBill(lID, ref sErr));
        }
    }
}

/*
 * Checks three helpers against the database. RunProcReturn must run exec calls and report
 * failures, Security_Log must grant a right by user, and CreateBillCode must hand out successive
 * numbers.
 */
using System.Data;
using Pub_Class;
using SQLHelper;
using Xunit;

namespace SelM.Tests
{
    public class CoreTests
    {
        public CoreTests() { SelM.Program.Init(); }

        [Fact]
        public void ClsCN_SendsExecAsCall_AndReportsFailure()
        {
            string sErr = "";
            ClsCN oCN = new ClsCN();
            // create or replace lets reruns redefine t_core_add without an error.
            Assert.NotNull(oCN.RunProcReturn("create or replace procedure t_core_add(a int, b int) select a + b as s", "t", ref sErr));
            // The second argument names the returned table, so Tables[0] is called Gy_Czygl, and
            // exec 2,3 must give 5.
            DataSet ds = oCN.RunProcReturn("exec t_core_add 2,3", "Gy_Czygl", ref sErr);
            Assert.Equal("Gy_Czygl", ds.Tables[0].TableName);
            Assert.Equal(5L, ClsPub.isLong(ds.Tables[0].Rows[0]["s"]));
            // A failing statement gives null instead of throwing, and sErr carries the database
            // message naming the table.
            Assert.Null(oCN.RunProcReturn("select * from no_such_table", "t", ref sErr));
            Assert.Contains("no_such_table", sErr);
        }

        [Fact]
        public void Security_Log_GrantsAndRefuses()
        {
            Assert.True(ClsPub.Security_Log("Xs_SeOrderBill_Check", 1, false, "admin"));
            Assert.False(ClsPub.Security_Log("Xs_SeOrderBill_Check", 1, false, "nobody"));
        }

        [Fact]
        public void CreateBillCode_GivesSuccessiveNumbers()
        {
            string sErr = "";
            string s1 = ClsPub.CreateBillCode("1409", ref sErr, true);
            string s2 = ClsPub.CreateBillCode("1409", ref sErr, true);
            Assert.StartsWith("KHZT", s1);
            // Substring(4) drops the four-letter KHZT prefix, so two calls must give numbers one
            // apart, e.g. 41 then 42.
            Assert.Equal(ClsPub.isLong(s1.Substring(4)) + 1, ClsPub.isLong(s2.Substring(4)));
            Assert.Equal("", ClsPub.CreateBillCode("no-type", ref sErr, true));
            Assert.Contains("no-type", sErr);
        }
    }
}

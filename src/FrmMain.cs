/*
 * Sets up an MDI main window whose menu bar is grouped by business area, with one item per screen.
 * AddEntry reuses a top-level group that has the same caption or appends a new one, so groups
 * appear in the order they are first named. Each item holds a factory that builds a fresh form as
 * an MDI child on every click. Forms are never cached, so clicking an item twice opens two
 * separate copies.
 */
using System;
using System.Windows.Forms;

namespace SelM
{
    /// <summary>
    /// 销售管理主窗口：每个顶层界面在其分组菜单下有一项，点击即创建并显示该窗体
    /// </summary>
    public class FrmMain : Form
    {
        private readonly MenuStrip mnuMain = new MenuStrip();

        public FrmMain()
        {
            Text = "销售管理";
            Name = "FrmMain";
            // Must be true before any child sets MdiParent to this window.
            IsMdiContainer = true;
            Size = new System.Drawing.Size(1024, 700);
            WindowState = FormWindowState.Maximized;
            MainMenuStrip = mnuMain;
            Controls.Add(mnuMain);

            //销售订单
            AddEntry("销售订单", "销售订单", () => new Xs_SeOrderBillList());
            AddEntry("销售订单", "销售订单查询", () => new Xs_SeOrderBillQuery());
            AddEntry("销售订单", "销售任务单执行情况", () => new Xs_SeOrderReport());

            //K3销售订单与订单评审
            AddEntry("K3销售订单", "销售订单列表", () => new Xs_SeOrderBillList_K3());

            //发货通知与退货通知
            AddEntry("发货通知与退货通知", "发货通知单列表", () => new Xs_SeOutStockBillList());
            AddEntry("发货通知与退货通知", "发货通知单查询", () => new Xs_SeOutStockBillQuery());
            AddEntry("发货通知与退货通知", "退货通知单列表", () => new Xs_SeOutStockBackBillList());
            AddEntry("发货通知与退货通知", "退货通知单查询", () => new Xs_SeOutStockBackBillQuery());

            //销售发票与专用发票
            AddEntry("销售发票", "销售发票列表", () => new Xs_InvoiceBillList());
            AddEntry("销售发票", "销售发票查询", () => new Xs_InvoiceBillQuery());
            AddEntry("销售发票", "销售专用发票列表", () => new Xs_InvoiceSpecBillList());
            AddEntry("销售发票", "销售专用发票查询", () => new Xs_InvoiceSpecBillQuery());

            //销售合同
            AddEntry("销售合同", "销售合同列表", () => new Xs_ContractBillList());
            AddEntry("销售合同", "销售合同执行情况", () => new Xs_ContractReport());

            //销售计划与执行
            AddEntry("销售计划与执行", "销售计划列表", () => new Xs_SellPlanBillList());
            AddEntry("销售计划与执行", "销售计划执行列表", () => new Xs_SellPlanExecuteBillList());

            //客户状态、信用额度变更与月度人均产值
            AddEntry("客户变更与人均产值", "客户状态变更列表", () => new PlanM.Xs_CusStatusChangeBillList());
            AddEntry("客户变更与人均产值", "客户信用额度申请单列表", () => new Xs_CusRatingChangeBillList());
            AddEntry("客户变更与人均产值", "月度人均产值表", () => new Xs_MonthAvgValueBillList());

            //客户与应收报表
            AddEntry("客户与应收报表", "应收账款余额表", () => new Xs_ShouldIncomeReport());
            AddEntry("客户与应收报表", "应收款报表2", () => new Xs_ContactBal2_K3());
            AddEntry("客户与应收报表", "客户销售统计表", () => new Xs_CusSeReport());
            AddEntry("客户与应收报表", "退货管理进度跟踪表", () => new Xs_CusMaterOutReport());
            AddEntry("客户与应收报表", "销售明细表", () => new Xs_XsDetailReport());

            //销售分析图表
            AddEntry("销售分析", "销售综合查询分析", () => new Xs_SellOutBill_Sum_TeeChart());
            AddEntry("销售分析", "销售分析(金额)－客户", () => new Xs_SellOutBill_Cus2_TeeChart());
            AddEntry("销售分析", "销售分析(金额)－产品", () => new Xs_SellOutBill_CP2_TeeChart());
            AddEntry("销售分析", "销售分析－大类", () => new Xs_SellOutBill_Type_TeeChart());
            AddEntry("销售分析", "销售分析－区域", () => new Xs_SellOutBill_Quyu_TeeChart());

        }

        /// <summary>在分组 sGroup 下加入标题为 sCaption 的菜单项</summary>
        public void AddEntry(string sGroup, string sCaption, Func<Form> oCreate)
        {
            // Linear search by caption: "销售订单" is passed three times and yields one top-level menu
            // holding three items, while a caption differing by one character makes a new group.
            ToolStripMenuItem oGroup = null;
            foreach (ToolStripMenuItem o in mnuMain.Items)
                if (o.Text == sGroup) oGroup = o;
            if (oGroup == null)
                mnuMain.Items.Add(oGroup = new ToolStripMenuItem(sGroup));
            // The factory runs only when the item is clicked, so no screen is constructed until
            // the user chooses it.
            oGroup.DropDownItems.Add(sCaption, null, (s, e) =>
            {
                Form oFrm = oCreate();
                // MdiParent is set before Show so the form opens inside the main window.
                oFrm.MdiParent = this;
                oFrm.Show();
            });
        }
    }
}

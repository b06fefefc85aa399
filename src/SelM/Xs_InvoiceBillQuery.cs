/*
 * Shows a list of bills from the view h_v_Xs_InvoiceBillQuery in grdMain and, when a row is
 * clicked, that bill's detail lines from h_v_Xs_InvoiceBillQuerySub in grdSub, with a totals row
 * in grdSum. Display takes its WHERE text either from the quick-filter bar (Sub_FastQuery puts it
 * in sDlgWhere for one call only) or from the SQL built in the frmCondition dialog. Load must run
 * first: it creates frmCondition, which Display and GraphLine read, and binds oSumGrid to the
 * detail and sum grids. timer1 then fires once to set up the grids and run the quick query, and
 * every refresh path re-enables that timer. Delete, check, uncheck, close, void and their
 * reversals read hmainid from the current grdMain row, check a permission through
 * ClsPub.Security_Log and hand the id to a ClsXs_InvoiceBill, reporting failures through the
 * shared ClsPub.sExeReturnInfo.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DBUtility;
using Pub_Class;
using gregn6Lib;
using DAL;
using BLL;
using Pub_Control;
using SQLHelper;
namespace SelM
{
    public partial class Xs_InvoiceBillQuery : System.Windows.Forms.Form
    {
        public Xs_InvoiceBillQuery()
        {
            InitializeComponent();

        }
        /// <summary>
        /// 查询窗体
        /// </summary>
        public frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// 视图名
        /// </summary>
        const string ViewName = "h_v_Xs_InvoiceBillQuery";

        /// <summary>
        ///视图子名
        /// </summary>
        const string ViewNameSub = "h_v_Xs_InvoiceBillQuerySub";

        /// <summary>
        /// 模块标题
        /// </summary>
        const string ModCaption = "销售发票";

        /// <summary>
        /// 模块编号
        /// </summary>
        public const string ModName = "1404";

        /// <summary>
        /// 基本数据权限     //单据权限定义规则(模块标识+"_权限标志")
        /// </summary>
        public const string ModRightName = "Xs_InvoiceBill";
        /// <summary>
        ///单据修改权限
        /// </summary>
        public const string ModRightNameEdit = "Xs_InvoiceBill_Edit";

        /// <summary>
        ///单据审核权限
        /// </summary>
        public const string ModRightNameCheck = "Xs_InvoiceBill_Check";

        /// <summary>
        ///单据反审核权限
        /// </summary>
        public const string ModRightNameLastCheck = "Xs_InvoiceBill_LastCheck";

        /// <summary>
        /// 单据关闭权限（反关闭权限公用单据关闭权限）
        /// </summary>
        public const string ModRightNameClose = "Xs_InvoiceBill_Close";

        /// <summary>
        ///单据删除权限（单据作废权限、反作废单据权限共用单据删除权限）
        /// </summary>
        public const string ModRightNameDelete = "Xs_InvoiceBill_Delete";

        /// <summary>
        ///数据权限-查看金额
        /// </summary>
        public const string ModRightNameMoney = "Xs_InvoiceBill_Money";

        //数据权限-查看数量  		
        public const string ModRightNameQty = "Xs_InvoiceBill_Qty";

        /// <summary>
        /// 单据实体模型
        /// </summary>
        ClsXs_InvoiceBill oBill = new ClsXs_InvoiceBill();

        /// <summary>
        /// Bill editor opened by Sub_ShowBill, xz_Click and Alt+A; Sub_ShowBill reads its
        /// BillChange flag after the modal dialog closes to decide whether to requery.
        /// </summary>
        public Xs_InvoiceBill oFrm;
        /// <summary>
        /// Extra WHERE fragment, each part starting with " and ". It is non-empty only while
        /// Sub_FastQuery runs Display, which switches Display from the condition dialog's SQL to a
        /// direct query on the view.
        /// </summary>
        public string sDlgWhere = "";
        /// <summary>
        /// Totals helper bound in Load to grdSub (the rows it sums) and grdSum (where the sums are
        /// shown); DisplayEntry tells it which columns to total.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();
        /// <summary>
        /// First visible row of grdMain, updated on vertical scroll; GraphicsGrid draws row
        /// separators from here to 50 rows further down.
        /// </summary>
        public int iTopRow = 0;
        /// <summary>
        /// Scroll position saved on vertical scroll so Display can put grdMain back at the same
        /// first row after rebinding.
        /// </summary>
        int _ScrollValue = 0;
        /// <summary>
        /// Report object rebuilt by Sub_SetReport on each print or preview; it is null until the
        /// first template has been chosen.
        /// </summary>
        GridppReport Report;

       
        /// <summary>
        /// 初始化网格
        /// </summary>
        private void initGrid()
        {
            // Loads saved column layouts under two keys, the form name for grdMain and the form
            // name plus "grdSub" for the detail grid; bclk_Click and mrlk_Click use the same keys.
            Xt_BaseBillFun.initGridList(grdMain, this.Name);
            Xt_BaseBillFun.initGridList(grdSub, this.Name+"grdSub");

        }

        /// <summary>
        /// 数据展现
        /// </summary>
        private void Display()
        {
         

            // Builds the SQL, runs it, rebinds grdMain and then refreshes the count label, row
            // colours and total amount, in that order, because each of them reads the newly bound
            // rows.
            SQLHelper.ClsCN ocn = new SQLHelper.ClsCN();

            DataSet ods;
            string sSql = "";
            string sSqlWhere = "";

            // Shared extra condition from Xt_BaseBillFun, added to both query paths below.
            Xt_BaseBillFun.Sub_SQLWhere(ref sSqlWhere);

            //如果客户窗口没有指定查询过滤条件
            if (sDlgWhere == "")
            {
                //如果query窗体没有选定，则不执行
                if (frmCondition.SqlStr.Trim().Length == 0)
                    return;

                // Path used after the condition dialog: its SqlStr is taken as the base query; an
                // empty SqlStr returns above without touching the grid. Sorting by bill number
                // descending, then hsubid, keeps one bill's lines together.
                sSql = frmCondition.SqlStr + sSqlWhere
                            + " order by 单据号 desc,hsubid ";
            }
            else
            {
                // Quick-filter path: "Where 1=1" lets every fragment in sSqlWhere and sDlgWhere
                // start with " and ".
                sSql = "Select * from " + ViewName + " Where 1=1 " + sSqlWhere + sDlgWhere
                            + " order by 单据号 desc,hsubid ";
            }
            // A null DataSet means the query failed; the reason is appended from
            // ClsPub.sExeReturnInfo and the grid keeps its old rows.
            ods = ocn.RunProcReturn(sSql, ViewName, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (ods == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are cleared before rebinding; DisplayGrid freezes them again below
            // with the count from the condition form.
            Xt_BaseBillFun.CancelFrozenCol(grdMain);
            int intC = 0;
            if (grdMain.CurrentRow != null)
            {
                intC = Pub_Class.ClsPub.isInt(grdMain.CurrentRow.Index);
            }
         
            // Binding to the DefaultView of the first table.
            grdMain.DataSource = ods.Tables[0].DefaultView;
            // Restores the scroll position only if the new result still has that many rows; e.g.
            // saved position 40 with 30 rows returned leaves the grid at the top.
            if (grdMain.Rows.Count > _ScrollValue)
            {
                grdMain.FirstDisplayedScrollingRowIndex = _ScrollValue;

            }
            if (grdMain.Rows.Count > 0 && grdMain.Rows.Count > intC)
            {
             }

            // Frozen column count comes from frmCondition, so it is the dialog's default whenever
            // cx_Click has just replaced the form or the dialog was never shown.
            int iFrozenCol = Pub_Class.ClsPub.isInt(frmCondition.txtFrozenCol.Text);
           
            string sComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdMain,this.Name, sComplete, iFrozenCol);
            GraphLine();
            SetColor();
            Sub_ShowSumMoney();
        }
        /// <summary>
        /// Loads the detail lines of one bill into grdSub and refreshes the totals row; called from
        /// grdMain_CellMouseUp with the hmainid of the clicked row.
        /// </summary>
        private void DisplayEntry(long HMainID)
        {
          
            SQLHelper.ClsCN ocn = new SQLHelper.ClsCN();

            DataSet ods;
            string sSql = "";
            string sSqlWhere = "";
                // HMainID is a long, so only digits and a possible minus sign go into the SQL
                // text.
                sSql = "Select * from " + ViewNameSub + " Where HMainID=" + HMainID.ToString()
                            + " order by HMainID desc,hsubid ";
            ods = ocn.RunProcReturn(sSql, ViewNameSub, ref Pub_Class.ClsPub.sExeReturnInfo);
            if (ods == null)
            {
                MessageBox.Show("没有返回任何结果,尝试再次查询！" + Pub_Class.ClsPub.sExeReturnInfo);
                return;
            }

            // Frozen columns are cleared before rebinding, and DisplayGrid below re-applies them
            // with a fixed count of 1.
            Xt_BaseBillFun.CancelFrozenCol(grdSub);
       
            grdSub.DataSource = ods.Tables[0].DefaultView;  
            string sTotalCols = "";
            // Column names to total come from the result set as one comma-separated string, split
            // here and handed to oSumGrid before Total sums them.
            sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(ods);  
            string[] TotalCols = sTotalCols.Split(Convert.ToChar(","));//转换成字符串数组
            oSumGrid.BuildTotalCols(TotalCols);     
            int iFrozenCol = 1;

            string sComplete = frmCondition.cmbHComplete.Text;
            Xt_BaseBillFun.DisplayGrid(grdSub, this.Name + "grdSub", sComplete, iFrozenCol);
            Total();
         }

        /// <summary>
        /// 定时调用的方法(启动时初始化网格并执行快速查询)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the 500 ms tick runs only once per enable; sx_Click, Alt+F and a
            // changed bill re-enable it to refresh.
            timer1.Enabled = false;
            initGrid();
            Sub_FastQuery();
        }

        /// <summary>
        /// 退出回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tc_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 刷新按钮回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sx_Click(object sender, EventArgs e)
        {
            // Refresh goes through timer1, so it re-reads the grid layouts and reruns the quick
            // query instead of the condition dialog's query.
            timer1.Enabled = true;
        }

        /// <summary>
        /// 调用单据编辑界面回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// 显示单据
        /// </summary>
        private void Sub_ShowBill()
        {
            // Opens the current grdMain row's bill in the editor in modify mode, as a modal
            // dialog.
            Int64 intHMainID = 0;
            if (grdMain.CurrentRow == null) return;
            // The hmainid column is found by name, so its position in the view does not matter; an
            // empty or non-numeric cell is expected to come back as 0 from isLong and stop the
            // method.
            intHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (intHMainID == 0) return;
           ClsXs_InvoiceBill oBill = new ClsXs_InvoiceBill();
            // ShowBill loads the bill by id into the local oBill, which hides the field of the
            // same name.
            if (oBill.ShowBill(intHMainID, ref ClsPub.sExeReturnInfo))
            {
                oFrm = new Xs_InvoiceBill();
                oFrm.BillStatus = ClsPub.Enum_BillStatus.modif;
                oFrm.BillOld = oBill;
                oFrm.ShowDialog();
                // The list is requeried only when the editor reports a change.
                if (oFrm.BillChange)
                {
                    timer1.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }

            oBill = null;


        }

        /// <summary>
        /// 获取列索引
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            // All column lookups in this form go through here and search grdMain by column name.
            return Xt_BaseBillFun.Fun_GetCol(sCol, grdMain);
        }


        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Xs_InvoiceBillQuery_Load(object sender, EventArgs e)
        {
            //产生查询窗体
            frmCondition = new frmBillQueryCondition_New();
            
            // Caption and window title come from ModCaption and replace the designer text.
            this.Text = ModCaption;
            lblCaption.Text = ModCaption;
            // oSumGrid must be bound before any detail row is loaded, since Total works on these
            // two grids.
            oSumGrid.ogrdMain = grdSub;
            oSumGrid.oGridsum = grdSum;

            initGrid();
            // Default quick-filter range is the last 30 days up to today; the first timer1 tick
            // uses these values.
            dtpHBDate.Value = System.DateTime.Today.AddDays(-30);
            dtpHEDate.Value = System.DateTime.Today;
            cmbHStatus.Text="全部";

        }

        /// <summary>
        /// 双击显示单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// 查询回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cx_Click(object sender, EventArgs e)
        {   
            //产生查询窗体
            frmCondition = new frmBillQueryCondition_New();
            // A new condition form replaces the one from Load on every query, and SetCondition
            // clears its Tag so that only a dialog that set Tag to "OK" leads to Display.
            SetCondition(frmCondition, ViewName, this.Name);
           
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                Display();
            }
        }

        /// <summary>
        /// 单据查询条件设置
        /// </summary>
        /// <param name="frmCondition"></param>
        public void SetCondition(frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            // Tag is reset to "" so that a dialog closed without confirming is not read as "OK" by
            // cx_Click.
            frmCondition.Tag = "";
             frmCondition.ViewName = ViewName;
             frmCondition.ModName = Name;
        }

        /// <summary>
        /// 新增单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xz_Click(object sender, EventArgs e)
        {
            // Opens an empty bill editor; the list is not refreshed afterwards.
            oFrm = new Xs_InvoiceBill();
            oFrm.ShowDialog();

        }

        /// <summary>
        /// 
        /// 删除单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }

        /// <summary>
        /// 删除单据
        /// </summary>
        private void Sub_DeleteBill()
        {
            // Needs the delete right; Security_Log returning false stops the method.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
                return;
            }
            Int64 intHMainID = 0;
            if (grdMain.CurrentRow == null) return;

            // The id of the selected bill is read the same way as in Sub_ShowBill.
            intHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (intHMainID == 0) return;

            ClsXs_InvoiceBill o = new ClsXs_InvoiceBill();
            if (o.ShowBill(intHMainID, ref ClsPub.sExeReturnInfo))
            {
                // Bills are loaded first so their status can be checked before deleting: a status
                // above 1 or any checker name blocks the delete.
                if (o.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！","提示");
                    return;
                }
                if (o.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！","提示");
                    return;
                
                }
                if (MessageBox.Show("确定要删除当前单据？","提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    // Deletion uses HInterID from the loaded model, and Display runs only on
                    // success, so the grid shows the bill until the delete succeeds.
                    if (o.DeleteBill(o.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo,"提示");
                        return;
                    }
                    Display();
                  }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }

            
        }

        /// <summary>
        /// Enabled in the designer with the default interval; its only action is to stop itself on
        /// the first tick.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
        }

        /// <summary>
        /// 保存列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bclk_Click(object sender, EventArgs e)
        {
            // Saves the current column layouts of both grids under the same keys initGrid reads.
            Xt_BaseBillFun.SaveGrid(grdMain, this.Name);
            Xt_BaseBillFun.SaveGrid(grdSub, this.Name + "grdSub");

        }

        /// <summary>
        /// 默认列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mrlk_Click(object sender, EventArgs e)
        {
            // Puts both grids back to their default layouts, with the same two keys.
            Xt_BaseBillFun.DefaultGridView(grdMain, this.Name);
            Xt_BaseBillFun.DefaultGridView(grdSub, this.Name + "grdSub");

        }

        /// <summary>
        /// 显示记录条数
        /// </summary>
        private void GraphLine()
        {
            // Counts bills using the main-id and sub-id columns, so a bill with several lines
            // counts once; the count is shown in lbldj.
            int GridMainID =Fun_GetCol("hmainid");
            int GridSubID = Fun_GetCol("hsubid");

            string sComplete = frmCondition.cmbHComplete.Text;

            Int64 int64Count = 0;
            Xt_BaseBillFun.GraphLine(grdMain, GridMainID, GridSubID, sComplete, ref int64Count); 
            //显示单据及记录条数 
            lbldj.Text = "查询出 " + int64Count.ToString() + " 张单据";

        }

        //审核，关闭按不同的颜色显示  
        public void SetColor()
        {
            // Column indexes are looked up once before the loop; each row is coloured by its text
            // values.
            int m = Fun_GetCol("审核状态");
            int n = Fun_GetCol("关闭状态");

            // An empty grid returns here before the loop.
            if (grdMain.RowCount == 0)
            {
                return;
            }
            // The closed test runs after the checked test, so a row that is both checked ("审核")
            // and closed ("是") ends up PeachPuff.
            for (int i = 0; i <= grdMain.RowCount - 1; i++)
            {

                ////审核状态  
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[m].Value) == "审核")
                {
                    grdMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.SkyBlue;
                }
                ////关闭状态  
                if (ClsPub.isStrNull(grdMain.Rows[i].Cells[n].Value) == "是")
                {
                    grdMain.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.PeachPuff;
                }
            }

        }


        /// <summary>
        /// 显示总金额
        /// </summary>  
        public void Sub_ShowSumMoney()
        {
 
            // Sums the 单据金额 column over every row in grdMain and shows the result, passed through
            // ClsPub.isDoule with 2, in lbljl.
            double dblMoney = 0;

           for (int i = 0; i < grdMain.RowCount; i++)
            {
                dblMoney = dblMoney + ClsPub.isDoule(grdMain.Rows[i].Cells[Fun_GetCol("单据金额")].Value);
            }

            lbljl.Text = "总金额：" + ClsPub.isDoule(dblMoney, 2);

        }

        /// <summary>
        /// 显示记录条数Sub
        /// </summary>
        private void GraphLineSub()
        {
            // Counts the detail rows of grdSub; the column indexes are taken through Fun_GetCol.
            int GridSubID = Fun_GetCol("hmainid");
            int GridSubDetailID = Fun_GetCol("hsubid");

            string sComplete = frmCondition.cmbHComplete.Text;

            Int64 int64Count = 0;
        Xt_BaseBillFun.GraphLine(grdSub, GridSubID, GridSubDetailID, sComplete, ref int64Count);

        }


        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        private void Sub_CheckBill()
        {
            // Needs the check right; all state checks below run on a fresh load of the bill before
            // CheckBill is called.
            if (!ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName))
            { 
                return;
            }
            Int64 intHMainID = 0;
            if (grdMain.CurrentRow == null) return;

            intHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (intHMainID == 0) return;

           ClsXs_InvoiceBill oBill = new ClsXs_InvoiceBill();
            if (oBill.ShowBill(intHMainID, ref ClsPub.sExeReturnInfo))
            {

                // A bill is refused if it already has a checker, a close name or a delete name, or
                // if HCheckStatus is not 0.
                if (oBill.omodel.HChecker.Trim() != "")
                {
                    MessageBox.Show("单据已审核!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不能再次审核", "提示");
                    return;
                }
                if (oBill.omodel.HCheckStatus != 0)
                {
                    MessageBox.Show("单据已经核销，不能再次审核!", "提示");
                    return;
                }
            }
            else
            {
                // ShowBill failing means the id was not found; the reason comes from
                // ClsPub.sExeReturnInfo.
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }


            // On success only a message is shown; sh_Click_1 and Alt+S run Sub_FastQuery
            // afterwards to reload the list.
            if (oBill.CheckBill(intHMainID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");

            }

    
        }


        /// <summary>
        /// 反审核单据
        /// </summary>
        private void Sub_AbandonCheck()
        {
            // Mirror of Sub_CheckBill with the uncheck right: here the bill must have a checker,
            // and closed, voided or a non-zero HCheckStatus still block it.
            if (!ClsPub.Security_Log(ModRightNameLastCheck, 1, true, ClsPub.CurUserName))
            {
                 return;
            }
            Int64 intHMainID = 0;
            if (grdMain.CurrentRow == null) return;

            intHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (intHMainID == 0) return;

            ClsXs_InvoiceBill oBill = new ClsXs_InvoiceBill();
            if (oBill.ShowBill(intHMainID, ref ClsPub.sExeReturnInfo))
            {

                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
                    return;
                }
                if (oBill.omodel.HCloseMan.Trim() != "")
                {
                    MessageBox.Show("单据已关闭!不允许反审核", "提示");
                    return;
                }
                if (oBill.omodel.HDeleteMan.Trim() != "")
                {
                    MessageBox.Show("单据已作废!不允许反审核", "提示");
                    return;
                }
                if (oBill.omodel.HCheckStatus != 0)
                {
                    MessageBox.Show("单据已经核销，不允许反审核!", "提示");
                    return;
                }
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }


           

            // Reverses the check by id; as in Sub_CheckBill, the caller reloads the list.
            if (oBill.AbandonCheck(intHMainID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("反审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("反审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");

            }

        }

        private void qsh_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        /// <summary>
        /// Draws the grid lines, then the separators between bills for the 50 rows from iTopRow on;
        /// e.g. scrolled to row 120 it handles rows 120 to 170, grouping by the hmainid column.
        /// </summary>
        private void GraphicsGrid()
        {
            Xt_BaseBillFun.GraphicsGrid(grdMain);
            Xt_BaseBillFun.GraphicsRowGrid(grdMain, iTopRow, iTopRow + 50, Fun_GetCol("hmainid"));
        }

        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint of grdMain, so the drawing follows scrolling and rebinding.
            GraphicsGrid();
        }


        private void Total()
        {
            // Totals are only built when grdSub has both rows and columns, so an empty detail
            // result leaves grdSum as it was.
            if (grdSub.Rows.Count > 0 && grdSub.ColumnCount > 0)
            {
                oSumGrid.SetGridsum(); //设置网格  
                oSumGrid.TotalAll();
            }
        }

        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        /// <summary>
        /// Each click in grdMain reloads the detail lines of the current row's bill and rebuilds
        /// the totals.
        /// </summary>
        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Int64 intHMainID;
            if (grdMain.CurrentRow == null) return;
            intHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            DisplayEntry(intHMainID);
            Total();
        }

        /// <summary>
        /// 数据引出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dc_Click(object sender, EventArgs e)
        {
            // Exports the rows of grdMain, using the window title as the name.
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain);
            
        }

        private void set_Click(object sender, EventArgs e)
        {
            // Opens the template dialog for this module (ModName and ModCaption) without printing
            // afterwards.
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();
        }

        private void dy_Click(object sender, EventArgs e)
        {
            // Prints straight away after a template is chosen; Sub_SetReport has to run first so
            // that Report exists and has its data hook.
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();  
            if (frmOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                //调用显示报表方法
                Sub_SetReport(frmOpenTmp.sOpenTmp);
                Report.Print(true); //直接打印
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {

            // Same as dy_Click, but shows a preview instead of printing.
            BLL.Gy_OpenTmp frmOpenTmp = new BLL.Gy_OpenTmp();
            frmOpenTmp.sBillName = ModName;
            frmOpenTmp.sBillModel = ModCaption;
            frmOpenTmp.ShowDialog();

            if (frmOpenTmp.OKTag == ClsPub.Enum_OKTag.OK)
            {
                //调用显示报表方法
                Sub_SetReport(frmOpenTmp.sOpenTmp);

                //此处开始预览报表
                Report.PrintPreview(true);
            }

        }

     
        /// <summary>
        /// FetchRecord handler attached in Sub_SetReport: when the report asks for data, it is
        /// filled from grdMain rows, with the hidden grdPrint grid as the helper grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            //调用报表打印组件填充数据
            Utility.FillRecordToReport(Report, grdMain, grdPrint, 0);

        }
        /// <summary>
        /// 关闭单据
        /// </summary>
        private void Sub_CloseBill()
        {
            // Close and reopen both require ModRightNameClose; unlike check and uncheck, the bill
            // state is not loaded here, and any refusal comes back from CloseBill through
            // ClsPub.sExeReturnInfo.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
 
                 return;
            }
            Int64 intHMainID = 0;
            if (grdMain.CurrentRow == null) return;

            intHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (intHMainID == 0) return;

            ClsXs_InvoiceBill oBill = new ClsXs_InvoiceBill();

           
            if (oBill.CloseBill(intHMainID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("关闭失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// 反关闭单据
        /// </summary>
        private void Sub_Cancel()
        {
            // Reopens a closed bill by id; state rules are left to CancelClose.
            if (!ClsPub.Security_Log(ModRightNameClose, 1, true, ClsPub.CurUserName))
            {
             
                 return;
            }
            Int64 intHMainID = 0;
            if (grdMain.CurrentRow == null) return;

            intHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (intHMainID == 0) return;

            ClsXs_InvoiceBill oBill = new ClsXs_InvoiceBill();

            if (oBill.CancelClose(intHMainID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("反关闭成功!", "提示");
            }
            else
            {
                MessageBox.Show("反关闭失败!原因:" + ClsPub.sExeReturnInfo,  "提示");

            }

        }

        /// <summary>
        /// 作废单据
        /// </summary>
        private void Sub_Cancelltion()
        {
            // Void and unvoid both use the delete right, and the state rules are left to the bill
            // class.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
 
                 return;
            }
            Int64 intHMainID = 0;
            if (grdMain.CurrentRow == null) return;

            intHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (intHMainID == 0) return;

            ClsXs_InvoiceBill oBill = new ClsXs_InvoiceBill();

            if (oBill.Cancelltion(intHMainID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");

            }
        }

        /// <summary>
        /// 反作废单据
        /// </summary>
        private void Sub_AbandonCancelltion()
        {
            // Undoes a void by id; result and reason are shown as in the other actions.
            if (!ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName))
            {
 
                 return;
            }
            Int64 intHMainID = 0;
            if (grdMain.CurrentRow == null) return;

            intHMainID = ClsPub.isLong(grdMain.Rows[grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);

            if (intHMainID == 0) return;

            ClsXs_InvoiceBill oBill = new ClsXs_InvoiceBill();

            if (oBill.AbandonCancelltion(intHMainID, ref ClsPub.sExeReturnInfo) == true)
            {
                MessageBox.Show("反作废成功!", "提示");
            }
            else
            {
                MessageBox.Show("反作废失败!原因:" + ClsPub.sExeReturnInfo, "提示");

            }
        }

        private void shc_Click(object sender, EventArgs e)
        {
        }

        private void xc_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 添加字段隐藏控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void yc_Click(object sender, EventArgs e)
        {
            // Lets the user choose which grdMain columns to hide, stored under the form name;
            // HideGridView then applies the stored choice, reading it from the application path.
            BLL.Gy_GridView_Hide frmHideGridView=new BLL.Gy_GridView_Hide();
            
            frmHideGridView.KeyItem=this.Name;
            frmHideGridView.oGrd=grdMain;
            frmHideGridView.ShowDialog();

           //*确定隐藏的字段*//
            ClsPub.HideGridView(grdMain, this.Name,ClsPub.AppPath );
        }

        /// <summary>
        /// Menu handlers below each call the matching bill action method.
        /// </summary>
        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CloseBill();
        }

        private void 反关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancel();
        }

        private void 审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        private void 反审核ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
        }

        private void 作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_Cancelltion();
        }

        private void 撤销作废ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Sub_AbandonCancelltion();
        }

        private void grdMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Only vertical scrolling is tracked; the same value drives the painting window
            // (iTopRow) and the scroll restore in Display (_ScrollValue).
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                iTopRow = e.NewValue;
                _ScrollValue = e.NewValue;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Quick query with the filter bar's values.
            Sub_FastQuery();
           
        }

        private void Sub_FastQuery()
        {

            // Builds the WHERE fragments from the filter bar. Only one status branch can match,
            // since the combo box holds exact items, e.g. "已审核" with a checked start date and bill
            // number A'1 gives " and 审核人<>''  and 日期>='<start>' and 单据号 like '%A''1%'".
            string sSql = "";
           

            if (cmbHStatus.Text != "全部" && cmbHStatus.Text != "")
            {
                if (cmbHStatus.Text == "未审核")
                {
                    sSql = sSql + " and 审核人='' ";

                }
                if (cmbHStatus.Text == "已审核")
                {
                    sSql = sSql + " and 审核人<>'' ";

                }
                if (cmbHStatus.Text == "未关闭")
                {
                    sSql = sSql + " and 关闭人='' ";

                }
                if (cmbHStatus.Text == "已关闭")
                {
                    sSql = sSql + " and 关闭人<>'' ";

                }

              
            }

            if (dtpHBDate.Checked)
            {
                // The date is written with ToShortDateString, so its text follows the current
                // culture's short date pattern.
                sSql = sSql + " and 日期>='" + dtpHBDate.Value.ToShortDateString() + "'";
            }

            if (dtpHEDate.Checked)
            {
                sSql = sSql + " and 日期<='" + dtpHEDate.Value.ToShortDateString()+ "'";
            }

            if (txtHBillNo.Text.Trim() != "")
            {
                // Single quotes are doubled so the typed text stays inside the SQL string literal.
                sSql = sSql + " and 单据号 like '%" + txtHBillNo.Text.Replace("'", "''") + "%'";
            }
            if (txtHSupID.Text.Trim() != "")
            {
                sSql = sSql + " and 客户 like '%" + txtHSupID.Text.Replace("'", "''") + "%'";
            }

            // With status "全部", both dates unchecked and empty text boxes there is nothing to
            // filter by, and no query runs.
            if (sSql.Trim() == "")
            {
                MessageBox.Show("没有输入条件!");
                return;
            }



            // sDlgWhere is set only for this Display call and cleared afterwards, so a later
            // Display from the condition dialog uses the dialog's SQL again.
            sDlgWhere = sSql;
            Display();
            sDlgWhere = "";
        }

        private void fsh_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// 右边明细列表，单击重新获取合计行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdSub_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
           Total();
        }

        private void Xs_InvoiceBillQuery_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these Alt shortcuts reach the form even when a grid or text box
            // has focus.
            if (e.Alt == true)
            {
                if (e.KeyCode == Keys.A)
                {
                    oFrm = new Xs_InvoiceBill();
                    oFrm.ShowDialog();
                }
                if (e.KeyCode == Keys.F)
                {
                    timer1.Enabled = true;
                }
                if (e.KeyCode == Keys.C)
                {
                    Sub_ShowBill();
                }
                if (e.KeyCode == Keys.S)
                {
                    // Alt+S checks the bill and then reruns the quick query; if the filter bar is
                    // empty this shows the "没有输入条件" message instead of reloading.
                    Sub_CheckBill();
                    Sub_FastQuery();

                }
                if (e.KeyCode == Keys.X)
                {
                    Close();
                }
               
            }
        }

        /// <summary>
        /// Wired to the toolbar check button: checks the selected bill, then reloads the list with
        /// the filter bar's values.
        /// </summary>
        private void sh_Click_1(object sender, EventArgs e)
        {
            Sub_CheckBill();
            Sub_FastQuery(); 
        }

        /// <summary>
        /// Wired to the toolbar uncheck button, with the same reload afterwards.
        /// </summary>
        private void fsh_Click_1(object sender, EventArgs e)
        {
            Sub_AbandonCheck();
            Sub_FastQuery(); 
        }

     

        /// <summary>
        /// 报表设置：载入模板并挂上取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            // A new report object on every call, so the FetchRecord handler is attached only once
            // per report; the template path is the application folder joined with the chosen file
            // name.
            Report = new GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }
}

/*
 * Lists sales plan execution bills from a database view in grdMain, with column totals in grdSum.
 * On Load the form creates a blank query condition form, binds the sum grid and sets up the
 * columns. timer2, enabled in the designer, fires once after the form appears: it opens the query
 * condition form, or it skips it when sDlgWhere is preset. Either path ends by enabling timer1,
 * whose tick rebuilds the grid and calls Display. The view, delete, check and reverse-check
 * buttons take the hmainid of the current row and reload that bill through
 * ClsXs_SellPlanExecuteBill.ShowBill before they act on it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using grproLib;
using Pub_Class;
using SQLHelper;
using DAL;



namespace SelM
{
    public partial class Xs_SellPlanExecuteBillList : Form
    {
        #region 变量

        /// <summary>
        /// Passed as sBillName to the template form in set_Click, dy_Click and yl_Click.
        /// </summary>
        public const string ModName = "1416";

        /// <summary>
        /// Of these permission names, the delete name gates Sub_DeleteBill and the check name gates
        /// both Sub_CheckBill and Sub_AbandonCheck.
        /// </summary>
        public const string ModRightName = "Xs_SellPlanExecuteBill";
        public const string ModRightNameEdit = "Xs_SellPlanExecuteBill_Edit";
        public const string ModRightNameCheck = "Xs_SellPlanExecuteBill_Check";
        public const string ModRightNameClose = "Xs_SellPlanExecuteBill_Close";
        public const string ModRightNameDelete = "Xs_SellPlanExecuteBill_Delete";
        public const string ModRightNameMoney = "Xs_SellPlanExecuteBill_Money";
        public const string ModRightNameQty = "Xs_SellPlanExecuteBill_Qty";

        /// <summary>
        /// The view queried when sDlgWhere is set, and the view handed to the query condition form
        /// in SetCondition.
        /// </summary>
        public string ViewName = "h_v_Xs_SellPlanExecuteBillList";
        public string ModCaption = "销售计划执行列表";
        /// <summary>
        /// A new instance replaces this each time the query form opens. Display and GraphLine read
        /// SqlStr, txtFrozenCol and cmbHComplete from the latest instance. The blank instance made
        /// in Load keeps this field non-null before the first query.
        /// </summary>
        public DBUtility.frmBillQueryCondition_New frmCondition;
        /// <summary>
        /// Sub_ShowBill, Sub_DeleteBill, Sub_CheckBill and Sub_AbandonCheck each declare a local
        /// oBill that hides this field.
        /// </summary>
        ClsXs_SellPlanExecuteBill oBill = new ClsXs_SellPlanExecuteBill();

        /// <summary>
        /// Holds the last bill form opened. Sub_ShowBill reads its BillChange after the modal
        /// dialog closes.
        /// </summary>
        public Xs_SellPlanExecuteBill oFrm;

        /// <summary>
        /// When non-empty, timer2 skips the query form and Display appends this text after "Where
        /// 1=1" and ssw. It must therefore begin with a connector such as " and" to form valid SQL.
        /// </summary>
        public string sDlgWhere = "";

        /// <summary>
        /// Bound to grdMain and grdSum in Load. Display must call BuildTotalCols before Total can
        /// sum the right columns.
        /// </summary>
        ClsGridListSum oSumGrid = new ClsGridListSum();

        #endregion

        #region 初始化

        public Xs_SellPlanExecuteBillList()
        {
            InitializeComponent();
        }
        private void initGrid()
        {
            DBUtility.Xt_BaseBillFun.initGridList(this.grdMain, this.Name);
        }
        /// <summary>
        /// Builds the SQL, binds the result to grdMain and reapplies the layout, then draws the
        /// bill lines and recomputes totals. For example, with sDlgWhere = " and x" the SQL is
        /// "Select * from h_v_Xs_SellPlanExecuteBillList Where 1=1 " + ssw + " and x order by 单据号
        /// desc,hsubid ".
        /// </summary>
        private void Display()
        {
            SQLHelper.ClsCN oCN = new ClsCN();
            System.Data.DataSet ds;
            string szSql = "";

            string ssw = "";

            // ssw is filled by reference and appended in both branches.
            DBUtility.Xt_BaseBillFun.Sub_SQLWhere(ref ssw);
            if (sDlgWhere == "")
            {
                // No query has been chosen yet, so the grid is left untouched.
                if (this.frmCondition.SqlStr.Trim().Length == 0)
                {
                    return;
                }
                // The condition form's SqlStr is used as a complete statement, with ssw and the
                // sort order added to its end.
                szSql = this.frmCondition.SqlStr + ssw + " order by 单据号 desc,hsubid ";
            }
            else
            {
                szSql =("Select * from " + ViewName + " Where 1=1 " + ssw + sDlgWhere + " order by 单据号 desc,hsubid ");
            }
            // The query text goes to RunProcReturn, and any error text comes back in
            // ClsPub.sExeReturnInfo, which the message below shows.
            ds = oCN.RunProcReturn(szSql, ViewName, ref ClsPub.sExeReturnInfo);
            if (ds == null)
            {
                MessageBox.Show("没有返回任何结果,请在过滤框中点击【恢复】按钮,尝试再次查询！" + ClsPub.sExeReturnInfo);
                return;
            }
            // Frozen columns are cancelled before the rebind. DisplayGrid then refreezes the count
            // typed in the condition form.
            DBUtility.Xt_BaseBillFun.CancelFrozenCol(this.grdMain);
            this.grdMain.DataSource = ds.Tables[0].DefaultView;
            string sTotalCols = "";//		'合计列位置

            sTotalCols = DBUtility.Gy_BaseFun.GetTotalCols(ds);

            // The total positions come as comma-separated text. For example, "3,5" splits into
            // {"3","5"}.
            string[] StrCol = sTotalCols.Split(Convert.ToChar(","));
            oSumGrid.BuildTotalCols(StrCol);

            int iFrozenCol=0;
            string sHComplete = "";
            iFrozenCol = ClsPub.isInt(frmCondition.txtFrozenCol.Text);
            sHComplete = frmCondition.cmbHComplete.Text;
            DBUtility.Xt_BaseBillFun.DisplayGrid(this.grdMain, this.Name, sHComplete, iFrozenCol);
            // Runs after DisplayGrid so the bill lines and totals use the final column layout.
            GraphLine();
            Total();
        }

        #endregion
         #region 工具条

        /// <summary>
        /// Works as a one-shot. It disables itself before rebuilding, so each enable causes exactly
        /// one reload on the next tick. sx_Click, timer2 and Sub_ShowBill all refresh this way.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            initGrid();
            Display();
        }


        private void tc_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sx_Click(object sender, EventArgs e)
        {
            this.timer1.Enabled = true;
        }

        private void dj_Click(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// Opens the current row's bill read-only and modal. If the bill form reports BillChange,
        /// it offers a refresh, which is deferred through timer1. A missing current row or a zero
        /// id returns silently.
        /// </summary>
        private void Sub_ShowBill()
        {
            Int64 lngID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }

            ClsXs_SellPlanExecuteBill oBill = new ClsXs_SellPlanExecuteBill();

            if (oBill.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                this.oFrm = new Xs_SellPlanExecuteBill();
                this.oFrm.BillStatus = ClsPub.Enum_BillStatus.BillStatus_View;
                this.oFrm.BillOld = oBill;

                this.oFrm.ShowDialog();

                if (this.oFrm.BillChange)
                {
                    if (MessageBox.Show("单据列表已经发生变化,是否刷新", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        this.timer1.Enabled = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("单据未找到", "提示");
            }
            oBill = null;
        }


        /// <summary>
        /// Finds the grid column index for a column name, through the shared helper.
        /// </summary>
        private int Fun_GetCol(string sCol)
        {
            return DBUtility.Xt_BaseBillFun.Fun_GetCol(sCol, this.grdMain);
        }



        #endregion
        
        #region 查询条件

        /// <summary>
        /// The blank condition form created here lets Display and GraphLine read its fields before
        /// any query is run.
        /// </summary>
        private void Xs_SellPlanExecuteBillList_Load(object sender, EventArgs e)
        {
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            this.Text = ModCaption;
            this.lblCaption.Text = ModCaption;

            oSumGrid.ogrdMain = grdMain;
            oSumGrid.oGridsum = grdSum;


            initGrid();
        }

        private void grdMain_DblClick(object sender, EventArgs e)
        {
            Sub_ShowBill();
        }

        /// <summary>
        /// A fresh condition form is built each time. Only a Tag of "OK" after the dialog closes
        /// leads to a reload.
        /// </summary>
        private void cx_Click(object sender, EventArgs e)
        {
            frmCondition = new DBUtility.frmBillQueryCondition_New();
            SetCondition(frmCondition, ViewName, this.Name);
            frmCondition.ShowDialog();
            if (frmCondition.Tag.ToString() == "OK")
            {
                //紧调用一次Display显示查询内容
                Display();
            }
        }
        /// <summary>
        /// Clearing Tag keeps a Cancel from being read as an earlier "OK". The parameters hide the
        /// ViewName field and the form's Name.
        /// </summary>
        public void SetCondition(DBUtility.frmBillQueryCondition_New frmCondition, string ViewName, string Name)
        {
            frmCondition.Tag="";//清空
            frmCondition.ViewName = ViewName;
            frmCondition.ModName = Name;
        }
        #endregion
        
        #region 编辑

        /// <summary>
        /// Opens an empty bill form modally. The list is not reloaded afterwards.
        /// </summary>
        private void xz_Click(object sender, EventArgs e)
        {
            oFrm = new Xs_SellPlanExecuteBill();
            oFrm.ShowDialog();
        }
        private void sc_Click(object sender, EventArgs e)
        {
            Sub_DeleteBill();
        }
        /// <summary>
        /// Deletion requires the delete permission. The bill is reloaded from the database, so the
        /// status checks use current values rather than the grid's. It is refused when HBillStatus
        /// exceeds 1 or HChecker is non-empty, and it is confirmed before DeleteBill. A successful
        /// delete calls Display directly.
        /// </summary>
        private void Sub_DeleteBill()
        {
            if (ClsPub.Security_Log(ModRightNameDelete, 1, true, ClsPub.CurUserName) == false) return;

            Int64 lngID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }
            ClsXs_SellPlanExecuteBill oBill = new ClsXs_SellPlanExecuteBill();

            if (oBill.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                // Status 0 or 1 passes. Status 2 and above blocks deletion.
                if (oBill.omodel.HBillStatus > 1)
                {
                    MessageBox.Show("单据当前处于不能删除状态,不能删除！", "提示");
                    return;
                }
                if (oBill.omodel.HChecker != "")
                {
                    MessageBox.Show("单据已经审核,不能删除！", "提示");
                    return;
                }
                if (MessageBox.Show("确定要删除当前单据？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (oBill.DeleteBill(oBill.omodel.HInterID, ref ClsPub.sExeReturnInfo) == false)
                    {
                        MessageBox.Show(ClsPub.sExeReturnInfo, "提示");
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
        /// Runs once after the form opens, because it disables itself first. This defers the first
        /// query dialog until the list form is showing.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            this.timer2.Enabled = false ; 
            
            if (sDlgWhere == "") 
            {       
                frmCondition = new DBUtility.frmBillQueryCondition_New();
                SetCondition(frmCondition, ViewName, this.Name );
                frmCondition.ShowDialog();
                if (frmCondition.Tag.ToString() == "OK")
                {
                    this.timer1.Enabled = true;
                }
            }  
            else
            {
                this.timer1.Enabled = true;

            }

        }

        /// <summary>
        /// Column widths are saved under this form's Name. DefaultGridView uses the same key.
        /// </summary>
        private void bclk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.SaveGrid(this.grdMain, this.Name);
        }

        private void mrlk_Click(object sender, EventArgs e)
        {
            DBUtility.Xt_BaseBillFun.DefaultGridView(this.grdMain, this.Name);
        }

        /// <summary>
        /// The helper draws lines between bills using the hmainid and hsubid columns. It counts the
        /// bills into lngResultCount, while lbljl shows the raw row count, which may be higher when
        /// bills have several rows.
        /// </summary>
        private void GraphLine()
        {
            int iHMainID_Col = Fun_GetCol("hmainid");
            int iHSubID_Col = Fun_GetCol("hsubid");
            string sHComplete = frmCondition.cmbHComplete.Text; 
            Int64 lngResultCount=0;

            DBUtility.Xt_BaseBillFun.GraphLine(this.grdMain, iHMainID_Col, iHSubID_Col, sHComplete, ref lngResultCount);

            lbldj.Text = "查询出 " + lngResultCount.ToString() + " 张单据";
            lbljl.Text = "共有 " + this.grdMain.RowCount.ToString() + " 条记录";
        }
        private void sh_Click(object sender, EventArgs e)
        {
            Sub_CheckBill();
        }

        /// <summary>
        /// The bill is checked only if it has no checker, no close mark and no delete mark after
        /// trimming. CheckBill receives the row's id, and the list is not reloaded afterwards.
        /// </summary>
        private void Sub_CheckBill()
        {
            if (ClsPub.Security_Log(Xs_SellPlanExecuteBillList.ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            Int64 lngID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }
            ClsXs_SellPlanExecuteBill oBill = new ClsXs_SellPlanExecuteBill();

            if (oBill.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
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


            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBill.CheckBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                MessageBox.Show("审核成功!", "提示");
            }
            else
            {
                MessageBox.Show("审核失败!原因:" + ClsPub.sExeReturnInfo, "提示");
            }
        }

        /// <summary>
        /// This is the reverse of Sub_CheckBill. It requires a non-empty HChecker, keeps the same
        /// close and delete guards, and uses the same check permission.
        /// </summary>
        private void Sub_AbandonCheck()
        {
            if (ClsPub.Security_Log(ModRightNameCheck, 1, true, ClsPub.CurUserName) == false)
            {
                return;
            }
            Int64 lngID = 0;
            if (this.grdMain.CurrentRow == null)
            {
                return;
            }
            lngID = ClsPub.isLong(this.grdMain.Rows[this.grdMain.CurrentRow.Index].Cells[Fun_GetCol("hmainid")].Value);
            if (lngID == 0)
            {
                return;
            }
            ClsXs_SellPlanExecuteBill oBill = new ClsXs_SellPlanExecuteBill();

            if (oBill.ShowBill(lngID, ref ClsPub.sExeReturnInfo))
            {
                if (oBill.omodel.HChecker.Trim() == "")
                {
                    MessageBox.Show("单据未审核!不需要反审核!", "提示");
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
            }
            else
            {
                MessageBox.Show("单据不存在!原因:" + ClsPub.sExeReturnInfo, "提示");
                return;
            }

            if (oBill.AbandonCheck(lngID, ref ClsPub.sExeReturnInfo))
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
        private void GraphicsGrid()
        {
             DBUtility.Xt_BaseBillFun.GraphicsGrid(this.grdMain );
        }
        /// <summary>
        /// GraphicsGrid runs on every repaint of grdMain.
        /// </summary>
        private void grdMain_Paint(object sender, PaintEventArgs e)
        {
            GraphicsGrid();
        }

        #endregion
        #region 合计


        /// <summary>
        /// Totals are skipped on an empty grid. They are recomputed after column width changes and
        /// mouse-ups so the summary row stays aligned with grdMain.
        /// </summary>
        private void Total()
        {
            if ((this.grdMain.Rows.Count > 0) && (this.grdMain.ColumnCount > 0))
            {
                oSumGrid.SetGridsum();
                oSumGrid.Total();
            }
        }



        private void grdMain_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            Total();
        }

        private void grdMain_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            Total();
        }


        #endregion


        #region 打印

        /// <summary>
        /// Exports grdMain, using the form caption as the title.
        /// </summary>
        private void dc_Click(object sender, EventArgs e)
        {
            DBUtility.Gy_BaseFun.DataToExcel(this.Text, grdMain );
     
        }

        /// <summary>
        /// Only opens the template form so a template can be chosen or managed. Nothing is printed.
        /// </summary>
        private void set_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
        }

        /// <summary>
        /// Prints only when the template form returns OK. It then loads the chosen template and
        /// prints with the report's print dialog.
        /// </summary>
        private void dy_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrmNew = new BLL.Gy_OpenTmp();
            oFrmNew.sBillName = ModName;
            oFrmNew.sBillModel = ModCaption;
            oFrmNew.ShowDialog();
            if (oFrmNew.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrmNew.sOpenTmp);
                this.Report.Print(true);
            }
        }

        private void yl_Click(object sender, EventArgs e)
        {
            BLL.Gy_OpenTmp oFrm = new BLL.Gy_OpenTmp();
            oFrm.sBillName = ModName;
            oFrm.sBillModel = ModCaption;
            oFrm.ShowDialog();
            if (oFrm.OKTag == ClsPub.Enum_OKTag.OK)
            {
                Sub_SetReport(oFrm.sOpenTmp);
                this.Report.PrintPreview(true);
            }
        }



        /// <summary>
        /// Called by the report as it fetches records. It copies grdMain's rows into the report,
        /// through the hidden grdPrint grid.
        /// </summary>
        private void ReportFetchRecordByDataTable()
        {
            grproLib.IGridppReport grdpReport = this.Report;

            BLL.Utility.FillRecordToReport(grdpReport, this.grdMain, this.grdPrint, 0);
        }


        #endregion

        private void shc_Click(object sender, EventArgs e)
        {

        }

        private void xc_Click(object sender, EventArgs e)
        {

        }

        #region 报表设置

        /// <summary>
        /// Builds a new report on every call and loads the template file from the application path.
        /// It attaches the fetch handler so the report's records come from grdMain.
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            this.Report = new GridppReport();
            this.Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            this.Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }

        #endregion
    }
}

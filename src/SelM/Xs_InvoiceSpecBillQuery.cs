/*
 * Declares the view names, caption and permission keys that the list form's queries and rights
 * checks read, and builds the report that printing and preview run once a template is picked.
 */
using System.Windows.Forms;
using SQLHelper; 
using DAL;
using Pub_Class;
using DBUtility;
using gregn6Lib;
namespace SelM
{
    public partial class Xs_InvoiceSpecBillQuery : System.Windows.Forms.Form
    {
        private const string ViewName = "h_v_Xs_InvoiceSpecBillQuery";
        /// <summary>
        /// DisplayEntry reads this view filtered by the HMainID of the clicked main row.
        /// </summary>
        private const string ViewNameSub = "h_v_Xs_InvoiceSpecBillQuerySub";//销售专用发票
        private const string ModCaption = "销售专用发票";
        public const string ModName = "1406";
        public const string ModRightName = "Xs_InvoiceSpecBill";
        public const string ModRightNameEdit = "Xs_InvoiceSpecBill_Edit";
        public const string ModRightNameCheck = "Xs_InvoiceSpecBill_Check";
        public const string ModRightNameLastCheck = "Xs_InvoiceSpecBill_LastCheck";
        /// <summary>
        /// Closing and reopening a bill both check this one right.
        /// </summary>
        public const string ModRightNameClose = "Xs_InvoiceSpecBill_Close";
        /// <summary>
        /// Deleting, voiding and unvoiding all check this right.
        /// </summary>
        public const string ModRightNameDelete = "Xs_InvoiceSpecBill_Delete";
        public const string ModRightNameMoney = "Xs_InvoiceSpecBill_Money";
        public const string ModRightNameQty = "Xs_InvoiceSpecBill_Qty";
        
        public Xs_InvoiceSpecBill oFrm;
        public DBUtility.frmBillQueryCondition_New frmCondition;
        GridppReport Report;

        public Xs_InvoiceSpecBillQuery()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 报表设置：载入模板并挂上取数事件
        /// </summary>
        private void Sub_SetReport(string sOpenTmp)
        {
            Report = new GridppReport();
            Report.LoadFromFile(ClsPub.AppPath + "/" + sOpenTmp);
            // Each call creates a new report, so this handler is attached once per report; it
            // fills records from grdMain through grdPrint.
            Report.FetchRecord += new _IGridppReportEvents_FetchRecordEventHandler(ReportFetchRecordByDataTable);
        }
    }
}

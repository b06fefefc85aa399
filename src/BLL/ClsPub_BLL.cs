/*
 * Grid helpers for bill forms. The price lookup fills one row's price from Gy_MaterPrice. The
 * warehouse copy writes one warehouse's ID, name and code onto each row that has a material. SetXY
 * computes the screen point under a text box, which ClsBaseDownSelect uses to place its drop-down
 * picker.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DAL;
using Pub_Class;
using SQLHelper;

namespace BLL
{
    /// <summary>单据表格的公用业务：价格政策取价、表头仓库带入表体、下拉选择的位置</summary>
    public static class ClsPub_BLL
    {
        /// <summary>
        /// 按价格政策（Gy_MaterPrice）取物料单价填入单价列：先取该客户在日期内有效的价格，
        /// 没有则取所有客户（HCusID=0）的价格；数量为空时缺省为 1
        /// </summary>
        public static void SetGridMaterSelPrice(long lCusID, DateTime dDate, int HQtyCol, DataGridView grd, int iRow, int HMaterIDCol, int HPriceCol)
        {
            DataGridViewRow oRow = grd.Rows[iRow];
            // Quantity is set to 1 before pricing, so the row has a quantity even when no price is
            // found.
            if (ClsPub.isStrNull(oRow.Cells[HQtyCol].Value).Trim() == "")
                oRow.Cells[HQtyCol].Value = 1;
            string sDate = dDate.ToString("yyyy-MM-dd");
            // HCusID in (0, customer), sorted descending with limit 1, prefers the customer's own
            // price. For customer 12, a row with HCusID 12 sorts before one with 0. If no row
            // covers the date, the price cell keeps its old value.
            DataSet ds = new ClsCN().RunProcReturn("select HPrice from Gy_MaterPrice where HMaterID=" + ClsPub.isLong(oRow.Cells[HMaterIDCol].Value)
                + " and HCusID in (0," + lCusID + ") and '" + sDate + "' between HBeginDate and HEndDate order by HCusID desc limit 1", "Gy_MaterPrice");
            if (ds != null && ds.Tables[0].Rows.Count > 0)
                oRow.Cells[HPriceCol].Value = ClsPub.isDoule(ds.Tables[0].Rows[0]["HPrice"]);
        }

        /// <summary>表头仓库带入表体每一行已有物料的行（注意参数次序：名称列在代码列之前）</summary>
        public static void SetGridWarehouse(long lWHID, DataGridView grd, int HMaterIDCol, int HWHIDCol, int HWHNameCol, int HWHNumberCol)
        {
            ClsGy_Warehouse_View oView = new ClsGy_Warehouse_View();
            if (!oView.GetInfoByID(lWHID))
                return;
            foreach (DataGridViewRow oRow in grd.Rows)
            {
                // Rows whose material ID reads as 0 are skipped, so blank rows get no warehouse.
                if (ClsPub.isLong(oRow.Cells[HMaterIDCol].Value) == 0)
                    continue;
                oRow.Cells[HWHIDCol].Value = oView.omodel.HItemID.ToString();
                oRow.Cells[HWHNameCol].Value = oView.omodel.HName;
                oRow.Cells[HWHNumberCol].Value = oView.omodel.HNumber;
            }
        }

        /// <summary>下拉选择窗口的位置：文本框左下角的屏幕坐标</summary>
        public static void SetXY(Form frm, Panel pPic, TextBox txt, ref int x, ref int y)
        {
            // (0, Height) in the box's own coordinates is its bottom-left corner. A box at screen
            // (300,200) with height 21 gives x=300, y=221.
            Point p = txt.PointToScreen(new Point(0, txt.Height));
            x = p.X;
            y = p.Y;
        }
    }
}

-- 表格列布局：各窗体表格的列顺序、列宽与隐藏列（Xt_BaseBillFun.SaveGrid/GetGrid/DefaultGridView/
-- DisplayGrid/initGridLast、ClsPub.HideGridView、BLL.Gy_GridView_Hide 共用）
-- HKeyItem：窗体键（this.Name，或加 grdSub/Sec/2）；HColName：列名（无列名时为列序号）
DROP TABLE IF EXISTS Xt_GridLayout;
CREATE TABLE Xt_GridLayout (
  HKeyItem VARCHAR(100) NOT NULL,
  HColName VARCHAR(100) NOT NULL,
  HIndex INT NULL,
  HWidth INT NULL,
  HHide TINYINT NOT NULL DEFAULT 0,
  PRIMARY KEY (HKeyItem, HColName)
);

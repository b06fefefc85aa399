-- 条件对话框记忆：Gy_BaseFun.SaveControlInfo / GetControlInfo 按 窗体名 + 控件名 保存控件的值
DROP TABLE IF EXISTS Xt_ControlInfo;
CREATE TABLE Xt_ControlInfo (
  HFormName VARCHAR(100) NOT NULL,
  HControlName VARCHAR(100) NOT NULL,
  HText VARCHAR(2000) NOT NULL DEFAULT '',
  HTag VARCHAR(2000) NOT NULL DEFAULT '',
  PRIMARY KEY (HFormName, HControlName)
);

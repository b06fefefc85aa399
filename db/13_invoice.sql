-- 销售发票（1404）与销售专用发票（1406）：列表、查询视图；仓库销售出库单（1205）作发票的源单
-- 两种发票的表结构相同，视图先合成一个（h_v_Xs_InvoiceEntry），各自的视图按单据类型取用
-- 可重复执行

-- 两种发票的每个发票行一行；红字发票的数量、金额为负数
CREATE OR REPLACE VIEW h_v_Xs_InvoiceEntry AS
SELECT m.hbilltype AS 单据类型, m.HInterID AS hmainid, s.HEntryID AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期,
  CASE WHEN m.HRedBlueFlag=1 THEN '红字' ELSE '蓝字' END AS 红蓝字,
  m.HCusID, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
  m.HDeptID, IFNULL(d.HName,'') AS 部门, m.HEmpID, IFNULL(e.HName,'') AS 业务员,
  m.HMangerID, IFNULL(g.HName,'') AS 主管, m.HCurID, IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率,
  m.HSSID, IFNULL(ss.HName,'') AS 结算方式, m.HReceiveDate AS 收款日期,
  m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 表头备注,
  s.HMaterID AS hmaterid, IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  s.HUnitID, IFNULL(u.HName,'') AS 计量单位, IFNULL(u.HNumber,'') AS 计量单位代码,
  s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额, s.HTaxRate AS 税率, s.HTaxMoney AS 税额, s.HlineTotal AS 价税合计,
  s.HSourceInterID AS 源单主内码, s.HSourceEntryID AS 源单子内码, s.HSourceBillType AS 源单类型, s.HSourceBillNo AS 源单单号,
  s.HSeOrderBillNo AS 销售订单号, s.HRemark AS 表体备注,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM (SELECT '1404' AS hbilltype, x.* FROM Xs_InvoiceBillMain x UNION ALL SELECT '1406', y.* FROM Xs_InvoiceSpecBillMain y) m
JOIN (SELECT '1404' AS hbilltype, x.* FROM Xs_InvoiceBillSub x UNION ALL SELECT '1406', y.* FROM Xs_InvoiceSpecBillSub y) s
  ON s.hbilltype=m.hbilltype AND s.HInterID=m.HInterID
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Employee g ON g.HItemID=m.HMangerID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID;

CREATE OR REPLACE VIEW h_v_Xs_InvoiceBillList AS SELECT * FROM h_v_Xs_InvoiceEntry WHERE 单据类型='1404';
CREATE OR REPLACE VIEW h_v_Xs_InvoiceSpecBillList AS SELECT * FROM h_v_Xs_InvoiceEntry WHERE 单据类型='1406';

-- 查询：表头每张单据一行（hsubid=0），单据金额 = 各行金额之和
CREATE OR REPLACE VIEW h_v_Xs_InvoiceQuery AS
SELECT 单据类型, hmainid, 0 AS hsubid, 单据号, 日期, 红蓝字, 客户代码, 客户, 部门, 业务员, 主管, 币别, 汇率, 结算方式, 收款日期,
  摘要, 内部单号, 表头备注 AS 备注, SUM(金额) AS 单据金额, SUM(税额) AS 税额, SUM(价税合计) AS 价税合计,
  制单人, 制单日期, 审核人, 审核日期, 关闭人, 关闭日期, 作废人, 作废日期, 审核状态, 关闭状态, 作废状态
FROM h_v_Xs_InvoiceEntry
GROUP BY 单据类型, hmainid;

CREATE OR REPLACE VIEW h_v_Xs_InvoiceBillQuery AS SELECT * FROM h_v_Xs_InvoiceQuery WHERE 单据类型='1404';
CREATE OR REPLACE VIEW h_v_Xs_InvoiceSpecBillQuery AS SELECT * FROM h_v_Xs_InvoiceQuery WHERE 单据类型='1406';

-- 查询的明细：每个发票行一行
CREATE OR REPLACE VIEW h_v_Xs_InvoiceQuerySub AS
SELECT 单据类型, hmainid, hsubid, hmaterid, 物料代码, 物料名称, 规格型号, 计量单位, 数量, 单价, 金额, 税率, 税额, 价税合计,
  源单类型, 源单单号, 销售订单号, 表体备注 AS 备注
FROM h_v_Xs_InvoiceEntry;

CREATE OR REPLACE VIEW h_v_Xs_InvoiceBillQuerySub AS SELECT * FROM h_v_Xs_InvoiceQuerySub WHERE 单据类型='1404';
CREATE OR REPLACE VIEW h_v_Xs_InvoiceSpecBillQuerySub AS SELECT * FROM h_v_Xs_InvoiceQuerySub WHERE 单据类型='1406';

-- 仓库销售出库单（源单，单据类型 1205）：每个出库行一行；客户内码在 HSupID 列（发票窗体按此列名读）；
-- 开票数量 = 以该行为源单、未作废的两种发票的数量之和（红字为负）
CREATE OR REPLACE VIEW h_v_Kf_SellOutBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, '1205' AS hbilltype, m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HCusID AS HSupID, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
  m.HDeptID, IFNULL(d.HName,'') AS 部门, m.HEmpID, IFNULL(e.HName,'') AS 业务员, IFNULL(w.HName,'') AS 仓库,
  s.HMaterID AS hmaterid, IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  s.HUnitID, IFNULL(u.HName,'') AS 计量单位, IFNULL(u.HNumber,'') AS 计量单位代码,
  s.HPrice AS 单价, s.HQty AS 实发数量, s.HMoney AS 金额,
  IFNULL((SELECT SUM(i.数量) FROM h_v_Xs_InvoiceEntry i WHERE i.源单类型='1205' AND i.源单主内码=s.HInterID
    AND i.源单子内码=s.HEntryID AND i.作废人=''),0) AS 开票数量,
  s.HSeOrderInterID AS 销售订单主内码, s.HSeOrderEntryID AS 销售订单子内码, s.HSeOrderBillNo AS 销售订单号,
  m.HChecker AS 审核人, m.HRemark AS 备注
FROM Kf_SellOutBillMain m
JOIN Kf_SellOutBillSub s ON s.HInterID=m.HInterID
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Warehouse w ON w.HItemID=m.HWHID
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID;

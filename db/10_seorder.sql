-- 销售订单（单据类型 1401）：列表、查询、源单视图，执行情况报表；生产模块的分拣单（3708）作源单
-- 可重复执行

-- 销售订单列表：每个订单行一行；发货数量 = 以该行为源的发货通知单数量之和
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, '1401' AS 单据类型, m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HCusID, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
  m.HDeptID, IFNULL(d.HName,'') AS 部门, m.HEmpID, IFNULL(e.HName,'') AS 业务员,
  m.HMangerID, IFNULL(g.HName,'') AS 主管, m.HCurID, IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率,
  m.HSSID, IFNULL(ss.HName,'') AS 结算方式, m.HSellSID, IFNULL(sl.HName,'') AS 销售方式,
  m.HAddress AS 交货地址, m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 表头备注,
  s.HMaterID AS hmaterid, IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  '' AS 附加属性, '' AS 颜色,
  s.HUnitID, IFNULL(u.HName,'') AS 计量单位, IFNULL(u.HNumber,'') AS 计量单位代码,
  s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额, s.HTaxRate AS 税率, s.HTaxMoney AS 税额,
  s.HlineTotal AS 价税合计, s.HlineTotalBB AS 本位币价税合计, s.HDate AS 交货日期,
  IFNULL((SELECT SUM(o.HQty) FROM Xs_SeOutStockBillSub o WHERE o.HSeOrderInterID=s.HInterID AND o.HSeOrderEntryID=s.HEntryID),0) AS 发货数量,
  s.HRemark AS 表体备注, s.HSourceBillNo AS 源单号, s.HSourceBillType AS 源单类型,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_SeOrderBillMain m
JOIN Xs_SeOrderBillSub s ON s.HInterID=m.HInterID
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Employee g ON g.HItemID=m.HMangerID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
LEFT JOIN Gy_SellStyle sl ON sl.HItemID=m.HSellSID
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID;

-- 销售订单查询：表头每张单据一行（hsubid=0），单据金额 = 各行价税合计之和
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillQuery AS
SELECT m.HInterID AS hmainid, 0 AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期,
  IFNULL(c.HName,'') AS 客户, IFNULL(d.HName,'') AS 部门, IFNULL(e.HName,'') AS 业务员, IFNULL(g.HName,'') AS 主管,
  IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率, IFNULL(ss.HName,'') AS 结算方式, IFNULL(sl.HName,'') AS 销售方式,
  m.HAddress AS 交货地址, m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 备注,
  IFNULL((SELECT SUM(s.HlineTotal) FROM Xs_SeOrderBillSub s WHERE s.HInterID=m.HInterID),0) AS 单据金额,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_SeOrderBillMain m
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Employee g ON g.HItemID=m.HMangerID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
LEFT JOIN Gy_SellStyle sl ON sl.HItemID=m.HSellSID;

-- 销售订单查询的明细：每个订单行一行
CREATE OR REPLACE VIEW h_v_Xs_SeOrderBillQuerySub AS
SELECT s.HInterID AS hmainid, s.HEntryID AS hsubid, s.HMaterID AS hmaterid,
  IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  IFNULL(u.HName,'') AS 计量单位, s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额, s.HTaxRate AS 税率,
  s.HTaxMoney AS 税额, s.HlineTotal AS 价税合计, s.HlineTotalBB AS 本位币价税合计, s.HDate AS 交货日期,
  IFNULL((SELECT SUM(o.HQty) FROM Xs_SeOutStockBillSub o WHERE o.HSeOrderInterID=s.HInterID AND o.HSeOrderEntryID=s.HEntryID),0) AS 发货数量,
  s.HRemark AS 备注
FROM Xs_SeOrderBillSub s
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID;

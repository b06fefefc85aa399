-- 发货通知单（单据类型 1402）与退货通知单（1403）：列表、查询视图；发货通知单列表也是退货通知单的源单视图
-- 可重复执行

-- 发货通知单列表：每个明细行一行；退货数量 = 以该行为源单的未作废退货通知单数量之和
CREATE OR REPLACE VIEW h_v_Xs_SeOutStockBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, '1402' AS 单据类型, m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HCusID, IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户,
  m.HDeptID, IFNULL(d.HName,'') AS 部门, m.HEmpID, IFNULL(e.HName,'') AS 业务员,
  m.HMangerID, IFNULL(g.HName,'') AS 主管, m.HCurID, IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率,
  m.HSSID, IFNULL(ss.HName,'') AS 结算方式, IFNULL(mw.HName,'') AS 仓库,
  m.HAddress AS 交货地址, m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 表头备注,
  s.HMaterID AS hmaterid, IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  '' AS 附加属性, '' AS 颜色,
  s.HUnitID, IFNULL(u.HName,'') AS 计量单位, IFNULL(u.HNumber,'') AS 计量单位代码,
  s.HWHID AS HWhID, IFNULL(w.HNumber,'') AS 仓库代码, IFNULL(w.HName,'') AS 发货仓库,
  s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额,
  IFNULL((SELECT SUM(b.HQty) FROM Xs_SeOutStockBackBillSub b JOIN Xs_SeOutStockBackBillMain bm ON bm.HInterID=b.HInterID
    WHERE b.HSourceBillType='1402' AND b.HSourceInterID=s.HInterID AND b.HSourceEntryID=s.HEntryID AND bm.HDeleteMan=''),0) AS 退货数量,
  s.HRemark AS 表体备注, s.HSeOrderInterID AS 销售订单主内码, s.HSeOrderEntryID AS 销售订单子内码, s.HSeOrderBillNo AS 销售订单号,
  s.HSourceBillNo AS 源单号, s.HSourceBillType AS 源单类型,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_SeOutStockBillMain m
JOIN Xs_SeOutStockBillSub s ON s.HInterID=m.HInterID
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Employee g ON g.HItemID=m.HMangerID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
LEFT JOIN Gy_Warehouse mw ON mw.HItemID=m.HWHID
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID
LEFT JOIN Gy_Warehouse w ON w.HItemID=s.HWHID;

-- 发货通知单查询：每张单据一行（hsubid=0），单据金额 = 各行金额之和
CREATE OR REPLACE VIEW h_v_Xs_SeOutStockBillQuery AS
SELECT m.HInterID AS hmainid, 0 AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期,
  IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户, IFNULL(d.HName,'') AS 部门, IFNULL(e.HName,'') AS 业务员,
  IFNULL(g.HName,'') AS 主管, IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率, IFNULL(ss.HName,'') AS 结算方式,
  IFNULL(w.HName,'') AS 仓库, m.HAddress AS 交货地址, m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 备注,
  IFNULL((SELECT SUM(s.HMoney) FROM Xs_SeOutStockBillSub s WHERE s.HInterID=m.HInterID),0) AS 单据金额,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_SeOutStockBillMain m
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Employee g ON g.HItemID=m.HMangerID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
LEFT JOIN Gy_Warehouse w ON w.HItemID=m.HWHID;

-- 发货通知单查询的明细：每个明细行一行
CREATE OR REPLACE VIEW h_v_Xs_SeOutStockBillQuerySub AS
SELECT s.HInterID AS hmainid, s.HEntryID AS hsubid, s.HMaterID AS hmaterid,
  IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  IFNULL(u.HName,'') AS 计量单位, s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额,
  IFNULL(w.HName,'') AS 发货仓库, s.HSeOrderBillNo AS 销售订单号, s.HRemark AS 备注
FROM Xs_SeOutStockBillSub s
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID
LEFT JOIN Gy_Warehouse w ON w.HItemID=s.HWHID;

-- 退货通知单列表：每个明细行一行
CREATE OR REPLACE VIEW h_v_Xs_SeOutStockBackBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, '1403' AS 单据类型, m.HBillNo AS 单据号, m.HDate AS 日期,
  IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户, IFNULL(d.HName,'') AS 部门, IFNULL(e.HName,'') AS 业务员,
  IFNULL(g.HName,'') AS 主管, IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率, IFNULL(ss.HName,'') AS 结算方式,
  IFNULL(mw.HName,'') AS 仓库, m.HAddress AS 交货地址, m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 表头备注,
  s.HMaterID AS hmaterid, IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  '' AS 附加属性, '' AS 颜色, IFNULL(u.HName,'') AS 计量单位, IFNULL(u.HNumber,'') AS 计量单位代码,
  s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额,
  IFNULL(w.HNumber,'') AS 仓库代码, IFNULL(w.HName,'') AS 发货仓库,
  s.HSourceBillNo AS 发货通知单号, s.HSeOrderBillNo AS 销售订单号, s.HRemark AS 表体备注,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_SeOutStockBackBillMain m
JOIN Xs_SeOutStockBackBillSub s ON s.HInterID=m.HInterID
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Employee g ON g.HItemID=m.HMangerID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
LEFT JOIN Gy_Warehouse mw ON mw.HItemID=m.HWHID
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID
LEFT JOIN Gy_Warehouse w ON w.HItemID=s.HWHID;

-- 退货通知单查询：每张单据一行（hsubid=0），单据金额 = 各行金额之和
CREATE OR REPLACE VIEW h_v_Xs_SeOutStockBackBillQuery AS
SELECT m.HInterID AS hmainid, 0 AS hsubid, m.HBillNo AS 单据号, m.HDate AS 日期,
  IFNULL(c.HNumber,'') AS 客户代码, IFNULL(c.HName,'') AS 客户, IFNULL(d.HName,'') AS 部门, IFNULL(e.HName,'') AS 业务员,
  IFNULL(g.HName,'') AS 主管, IFNULL(r.HName,'') AS 币别, m.HExRate AS 汇率, IFNULL(ss.HName,'') AS 结算方式,
  IFNULL(w.HName,'') AS 仓库, m.HAddress AS 交货地址, m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单号, m.HRemark AS 备注,
  IFNULL((SELECT SUM(s.HMoney) FROM Xs_SeOutStockBackBillSub s WHERE s.HInterID=m.HInterID),0) AS 单据金额,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期,
  CASE WHEN m.HChecker<>'' THEN '审核' ELSE '' END AS 审核状态,
  CASE WHEN m.HCloseMan<>'' THEN '是' ELSE '' END AS 关闭状态,
  CASE WHEN m.HDeleteMan<>'' THEN '是' ELSE '' END AS 作废状态
FROM Xs_SeOutStockBackBillMain m
LEFT JOIN Gy_Customer c ON c.HItemID=m.HCusID
LEFT JOIN Gy_Department d ON d.HItemID=m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID=m.HEmpID
LEFT JOIN Gy_Employee g ON g.HItemID=m.HMangerID
LEFT JOIN Gy_Currency r ON r.HItemID=m.HCurID
LEFT JOIN Gy_SettleStyle ss ON ss.HItemID=m.HSSID
LEFT JOIN Gy_Warehouse w ON w.HItemID=m.HWHID;

-- 退货通知单查询的明细：每个明细行一行
CREATE OR REPLACE VIEW h_v_Xs_SeOutStockBackBillQuerySub AS
SELECT s.HInterID AS hmainid, s.HEntryID AS hsubid, s.HMaterID AS hmaterid,
  IFNULL(t.HNumber,'') AS 物料代码, IFNULL(t.HName,'') AS 物料名称, IFNULL(t.HModel,'') AS 规格型号,
  IFNULL(u.HName,'') AS 计量单位, s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额,
  IFNULL(w.HName,'') AS 发货仓库, s.HSourceBillNo AS 发货通知单号, s.HSeOrderBillNo AS 销售订单号, s.HRemark AS 备注
FROM Xs_SeOutStockBackBillSub s
LEFT JOIN Gy_Material t ON t.HItemID=s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID=s.HUnitID
LEFT JOIN Gy_Warehouse w ON w.HItemID=s.HWHID;

-- 销售计划（1415）与销售计划执行（1416）：列表视图与选单视图

-- 销售计划列表：每行一条计划明细；关联数量 = 未作废的执行单按源单（计划主/子内码）累计的执行数量
CREATE OR REPLACE VIEW h_v_Xs_SellPlanBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, '1415' AS hbilltype,
  m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HDeptID, IFNULL(d.HName, '') AS 部门名称,
  m.HEmpID, IFNULL(e.HName, '') AS 业务员,
  m.HCurID, IFNULL(c.HName, '') AS 币别, m.HExRate AS 汇率,
  m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单据号, m.HRemark AS 表头备注,
  s.HMaterID, IFNULL(t.HNumber, '') AS 产品代码, IFNULL(t.HName, '') AS 产品名称, IFNULL(t.HModel, '') AS 规格型号,
  s.HUnitID, IFNULL(u.HNumber, '') AS 单位代码, IFNULL(u.HName, '') AS 单位名称,
  s.HQty AS 数量, s.HPrice AS 单价, s.HMoney AS 金额,
  IFNULL((SELECT SUM(x.HQty) FROM Xs_SellPlanExecuteBillSub x JOIN Xs_SellPlanExecuteBillMain xm ON xm.HInterID = x.HInterID
          WHERE x.HSourceBillType = '1415' AND x.HSourceInterID = s.HInterID AND x.HSourceEntryID = s.HEntryID AND xm.HDeleteMan = ''), 0) AS 关联数量,
  s.HRemark AS 表体备注,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期
FROM Xs_SellPlanBillMain m
JOIN Xs_SellPlanBillSub s ON s.HInterID = m.HInterID
LEFT JOIN Gy_Department d ON d.HItemID = m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID = m.HEmpID
LEFT JOIN Gy_Currency c ON c.HItemID = m.HCurID
LEFT JOIN Gy_Material t ON t.HItemID = s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID = s.HUnitID;

-- 销售计划执行的选单来源：已审核、未关闭、未作废的销售计划明细
CREATE OR REPLACE VIEW h_v_Xs_SellPlanBillList_Source AS
SELECT * FROM h_v_Xs_SellPlanBillList WHERE 审核人 <> '' AND 关闭人 = '' AND 作废人 = '';

-- 销售计划执行列表
CREATE OR REPLACE VIEW h_v_Xs_SellPlanExecuteBillList AS
SELECT m.HInterID AS hmainid, s.HEntryID AS hsubid, '1416' AS hbilltype,
  m.HBillNo AS 单据号, m.HDate AS 日期,
  m.HDeptID, IFNULL(d.HName, '') AS 部门名称,
  m.HEmpID, IFNULL(e.HName, '') AS 业务员,
  m.HCurID, IFNULL(c.HName, '') AS 币别, m.HExRate AS 汇率,
  m.HExplanation AS 摘要, m.HInnerBillNo AS 内部单据号, m.HRemark AS 表头备注,
  s.HMaterID, IFNULL(t.HNumber, '') AS 产品代码, IFNULL(t.HName, '') AS 产品名称, IFNULL(t.HModel, '') AS 规格型号,
  s.HUnitID, IFNULL(u.HNumber, '') AS 单位代码, IFNULL(u.HName, '') AS 单位名称,
  s.HPlanQty AS 剩余计划数量, s.HQty AS 执行数量, s.HPrice AS 单价, s.HMoney AS 金额,
  s.HSourceBillNo AS 源单单号, s.HSourceBillType AS 源单类型, s.HSourceInterID, s.HSourceEntryID,
  s.HRemark AS 表体备注,
  m.HMaker AS 制单人, m.HMakeDate AS 制单日期, m.HChecker AS 审核人, m.HCheckDate AS 审核日期,
  m.HCloseMan AS 关闭人, m.HCloseDate AS 关闭日期, m.HDeleteMan AS 作废人, m.HDeleteDate AS 作废日期
FROM Xs_SellPlanExecuteBillMain m
JOIN Xs_SellPlanExecuteBillSub s ON s.HInterID = m.HInterID
LEFT JOIN Gy_Department d ON d.HItemID = m.HDeptID
LEFT JOIN Gy_Employee e ON e.HItemID = m.HEmpID
LEFT JOIN Gy_Currency c ON c.HItemID = m.HCurID
LEFT JOIN Gy_Material t ON t.HItemID = s.HMaterID
LEFT JOIN Gy_Unit u ON u.HItemID = s.HUnitID;
